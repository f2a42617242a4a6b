using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.WelnoVo.Agents;

/// <summary>
/// Wraps a filled packet in a frame, as the frame extensions do: Create always, CreateIfValid only
/// for a packet that passes validation.
/// </summary>
internal static class FrameHelper
{
	public static Frame<TPacket> Create<TPacket>(TPacket Packet) where TPacket : Packet, new() => Packet.Create()!;

	public static Frame<TPacket>? CreateIfValid<TPacket>(TPacket Packet) where TPacket : Packet, new() => Packet.CreateIfValid();
}

/// <summary>
/// A typed null for ids that stay unset until a lookup fills them.
/// </summary>
internal static class _
{
	public static string? Null() => null;
}
