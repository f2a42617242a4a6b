/*
 * Query filters for frames by row id and by the status of their Final packet, each status filter
 * going through WhereStatusIs, plus a list helper that splits off the leading run of completed
 * frames.
 */
namespace UniversalMigrator.Storage;

public static class FrameFiltering
  {
    public static IQueryable<T> WhereRowIn<T>(this IQueryable<T> This, IEnumerable<Int64> Rows) where T : Frame
    {
      return This.Where(x => Rows.Contains(x.Row));
    }

    public static IQueryable<Frame<TPacket>> WhereStatusIsAvailable<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : Packet, new()
    {
      return This.WhereStatusIs((IEnumerable<PacketStatus>) PacketStatuses.Available);
    }

    public static IQueryable<Frame<TPacket>> WhereStatusIsDeleted<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : Packet, new()
    {
      return This.WhereStatusIs(new[] { PacketStatus.Deleted });
    }

    public static IQueryable<Frame<TPacket>> WhereStatusIsCreated<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : Packet, new()
    {
      // Created counts a frame whose final packet is either Active or Archived.
      return This.WhereStatusIs(new[] { PacketStatus.Active, PacketStatus.Archived });
    }

    public static IQueryable<Frame<TPacket>> WhereStatusIsActive<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : Packet, new()
    {
      return This.WhereStatusIs(new[] { PacketStatus.Active });
    }

    public static IQueryable<Frame<TPacket>> WhereStatusIsArchived<TPacket>(this IQueryable<Frame<TPacket>> This) where TPacket : Packet, new()
    {
      return This.WhereStatusIs(new[] { PacketStatus.Archived });
    }

    public static IQueryable<Frame<TPacket>> WhereStatusIs<TPacket>(this IQueryable<Frame<TPacket>> This, IEnumerable<PacketStatus> Values) where TPacket : Packet, new()
    {
      // Only the status of Final is tested, not that of any other packet on the frame.
      return This.Where(x => Values.Contains(x.Final.Status));
    }

    public static List<Frame<TPacket>> SkipCompleted<TPacket>(this List<Frame<TPacket>> This) where TPacket : Packet, new()
    {
      return This.SkipCompleted(out _);
    }

    public static List<Frame<TPacket>> SkipCompleted<TPacket>(this List<Frame<TPacket>> This, out List<Frame<TPacket>> Skipped) where TPacket : Packet, new()
    {
      // Everything up to and including the last frame with a non-blank Result.Id counts as
      // completed, even blank ones before it; for ids a, blank, b, blank, blank the index is 3, so
      // three frames go to Skipped and two are returned.
      var index = This.LastIndexWhere(x => x.Result.Id.IsNotBlank()) + 1;
      // Both parts are new lists, and the input list itself is not changed.
      Skipped = This.Take(index).ToList();

      return This.Skip(index).ToList();
    }
  }
