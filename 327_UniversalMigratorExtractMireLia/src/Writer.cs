using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia;

/// <summary>
/// Writes the packets that an agent builds as queries: <see cref="Create"/> gives the packet to
/// write, and <see cref="Add"/> puts it into a frame ready to save.
/// </summary>
internal static class Writer
{
	internal static class Create
	{
		public static IAsyncEnumerable<CalendarEntryCategoryPacket> CalendarEntryCategory(CalendarEntryCategoryPacket Original) => new[] { Original }.ToAsyncEnumerable();
	}

	public static Frame<TPacket> Add<TPacket>(TPacket Original)
		where TPacket : Packet, new() => new Frame<TPacket>(Original).Create();
}
