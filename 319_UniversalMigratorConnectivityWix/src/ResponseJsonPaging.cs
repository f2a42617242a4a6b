/*
 * Holds optional Limit and Offset paging values, where null means not supplied.
 */
namespace UniversalMigrator.Connectivity.Wix;

public record ResponseJsonPaging : DisplayRecord
{
    public long? Limit { get; init; }
    public long? Offset { get; init; }
}
