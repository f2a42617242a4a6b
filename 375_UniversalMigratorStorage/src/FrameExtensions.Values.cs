namespace UniversalMigrator.Storage;

/// <summary>
/// Frames made from an object of values (an anonymous object) whose members carry the packet's
/// names; a nested object fills the packet member of its name (Parent = new { Type = ... }).
/// </summary>
public static class FrameExtensions_Values
{
	/// <summary>
	/// The packet is read from the values as the frame's own JSON round trip reads a packet, so a
	/// member that the packet lacks is dropped and one the values lack keeps its default.
	/// </summary>
	private static TPacket ToPacket<TPacket>(object Values) where TPacket : Packet, new()
	{
		string Json = StaticJsonSerializer<FrameHashJsonSerializer>.Instance.Serialize(Values);
		return StaticJsonSerializer<FrameHashJsonSerializer>.Instance.Deserialize<TPacket>(Json) ?? new();
	}

	/// <inheritdoc cref="FrameExtensions.Create{TPacket}(Frame{TPacket})"/>
	public static Frame<TPacket> Create<TPacket>(this object Values) where TPacket : Packet, new()
		=> new Frame<TPacket> { Original = ToPacket<TPacket>(Values) }.Create();

	/// <summary>
	/// As Create, but an invalid packet gives null.
	/// </summary>
	public static Frame<TPacket>? CreateIfValid<TPacket>(this object Values) where TPacket : Packet, new()
		=> new Frame<TPacket> { Original = ToPacket<TPacket>(Values) }.CreateIfValid();
}
