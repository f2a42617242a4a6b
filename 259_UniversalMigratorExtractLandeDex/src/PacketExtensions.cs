using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LandeDex.Agents;

internal static class PacketExtensions
{
	/// <summary>
	/// Makes the packet the original of a new frame and lets the caller fill that frame's source,
	/// so a packet built on its own can still carry the record it came from.
	/// </summary>
	public static Frame<TPacket> AddSource<TPacket>(this TPacket Packet, Action<FrameSource> Source) where TPacket : Packet, new()
	{
		var Result = new Frame<TPacket> { Original = Packet };
		Source(Result.Source);
		return Result;
	}
}
