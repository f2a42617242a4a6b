/*
 * Optional next and previous paging cursor strings, either of which may be null.
 */
namespace UniversalMigrator.Connectivity.Wix;

public record ResponseJsonPagingMetadataCursors : DisplayRecord
{
  public string? Next { get; init; }
  public string? Previous { get; init; }
}
