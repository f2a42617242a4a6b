/*
 * Adds the typed Items array to the Page, Total_Pages and Total_Items header; null marks an absent
 * field.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public record GetItemsPageResponseJson<TJson> : GetItemsPageResponseJson
{
    public global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<TJson>> Items { get; init; }
}
