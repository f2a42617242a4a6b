namespace UniversalMigrator.Extract.PracticeEvolve;

internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// The id of a packet made from a legacy row: the row's id under the namespace of the kind of
	/// packet, so rows of different tables with equal ids give different packets.
	/// </summary>
	protected static string PacketId(string Namespace, long? Id)
	{
		return Frame.PrefixId(Namespace, Id);
	}

	/// <summary>
	/// An id given as it is, such as one made up of the legacy id in braces.
	/// </summary>
	protected static string Id(string Value)
	{
		return Value;
	}
}
