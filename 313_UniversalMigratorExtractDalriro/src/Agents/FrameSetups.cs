namespace UniversalMigrator.Extract.Dalriro.Agents;

/// <summary>
/// Fills a frame in place.
/// </summary>
internal delegate void FrameSetup<TPacket>(ref Frame<TPacket> Frame) where TPacket : Packet, new();

/// <summary>
/// The setup step of the agents that create a frame first and fill its original after: the setup
/// runs on the frame, and the frame is created again, so its final copy, id and hash follow what
/// the setup wrote.
/// </summary>
internal static class FrameSetups
{
	public static Frame<TPacket> WithSetup<TPacket>(this Frame<TPacket> This, FrameSetup<TPacket> Setup) where TPacket : Packet, new()
	{
		var Frame = This;
		Setup(ref Frame);
		return Frame.Create();
	}
}
