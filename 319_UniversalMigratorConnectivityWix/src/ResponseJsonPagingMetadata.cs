/*
 * Optional paging details from a response: count, offset, total, a too-many-to-count flag and the
 * next and previous cursors.
 */
namespace UniversalMigrator.Connectivity.Wix;

public record ResponseJsonPagingMetadata : DisplayRecord
{
  public long? Count { get; init; }
  public long? Offset { get; init; }
  public long? Total { get; init; }
  public bool? Too_Many_To_Count { get; init; }
  public ResponseJsonPagingMetadataCursors? Cursors { get; init; }
}
