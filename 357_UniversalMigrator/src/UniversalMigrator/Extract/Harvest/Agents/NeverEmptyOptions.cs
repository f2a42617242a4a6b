namespace UniversalMigrator.Extract.Harvest.Agents;

/// <summary>
/// The value a missing text takes in the records. It is blank, so an activity whose invoice is
/// cleared to it counts as unbilled and links to no invoice.
/// </summary>
internal static class NeverEmptyOptions
{
	public static string DefaultValue => "";
}

/// <summary>
/// Makes a packet into its frame, for agents that build the packet first.
/// </summary>
internal static class PacketFrameExtensions
{
	public static Frame<TPacket> Create<TPacket>(this TPacket This) where TPacket : Packet, new()
		=> new Frame<TPacket> { Original = This }.Create();
}
