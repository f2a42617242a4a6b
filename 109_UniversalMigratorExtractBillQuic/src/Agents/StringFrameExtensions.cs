using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal static class StringFrameExtensions
{
	/// <summary>
	/// A frame whose original is the given packet, under this id.
	/// </summary>
	public static Frame<T> ToFrame<T>(this string Id, T Packet) where T : Packet, new()
	{
		Packet.Id = Id;

		return new Frame<T>(Packet);
	}
}
