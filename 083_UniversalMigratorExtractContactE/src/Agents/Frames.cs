using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ContactEase.Agents;

/// <summary>
/// Starts a frame of one packet type from a packet filled by the caller:
/// <c>Frames.For&lt;T&gt;().New(new() { … })</c> is the frame whose Original is that packet.
/// </summary>
internal static class Frames
{
	public static FrameStart<TPacket> For<TPacket>() where TPacket : Packet, new() => default;

	internal readonly struct FrameStart<TPacket> where TPacket : Packet, new()
	{
		public Frame<TPacket> New(TPacket Original) => new() { Original = Original };
	}
}
