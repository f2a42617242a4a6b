namespace UniversalMigrator.Connectivity.Sharepoint.Search;

/// <summary>
/// One row of a search result; <see cref="Shards.IsShard"/> takes a row for a shard when it
/// carries a DocId cell.
/// </summary>
public record StreamItemJson : DisplayRecord
{
    public string? DocId { get; init; }
}
