namespace UniversalMigrator.Storage;

/// <summary>
/// Column names of every frame table, as they appear in the error texts that describe a lookup.
/// </summary>
public static class FrameInternalNames
{
	/// <summary>The frame's id column.</summary>
	public static string GenericId => nameof(Frame.Id);

	/// <summary>The column of the final packet's status.</summary>
	public static string PacketStatus => $"{nameof(Frame<ErrorPacket>.Final)}_{nameof(Packet.Status)}";
}
