namespace UniversalMigrator.Storage;

public static class PacketExtensions_Create
{
	/// <summary>
	/// The packet, filled by Initialize, in a new frame that is marked to be created, as
	/// <see cref="FrameExtensions.Create{TPacket}(Frame{TPacket})"/> marks it.
	/// </summary>
	public static Frame<TPacket> Create<TPacket>(this TPacket This, Action<TPacket> Initialize) where TPacket : Packet, new()
	{
		Initialize(This);

		return new Frame<TPacket>(This).Create();
	}
}
