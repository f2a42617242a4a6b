namespace UniversalMigrator.Extract.FenviRex.Agents;

/// <summary>
/// Prefixes of the record ids that the agents build from a kind and a source id.
/// </summary>
internal static class FenviRexAgentPrefix
{
	/// <summary>
	/// Matter notes share the note table with contact notes.
	/// </summary>
	public static string MatterNote => nameof(MatterNote);
}
