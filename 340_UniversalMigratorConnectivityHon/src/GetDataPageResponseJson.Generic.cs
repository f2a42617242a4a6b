/*
 * Adds the typed Data array to the Cur_Page and Total_Items page header; null means the field was
 * absent rather than empty.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public record GetDataPageResponseJson<TJson> : GetDataPageResponseJson
{
    public global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TJson>> Data { get; init; }
}
