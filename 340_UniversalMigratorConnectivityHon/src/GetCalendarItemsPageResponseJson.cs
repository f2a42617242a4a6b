/*
 * Holds one page of calendar items from a JSON response; Calendar_Items is nullable, so a missing
 * field differs from an empty list.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public record GetCalendarItemsPageResponseJson : global::System.Text.Json.JsonRecord
{
    public global::System.Nullable<global::System.Collections.Immutable.ImmutableArray<CalendarJson>> Calendar_Items { get; init; }

    /// <summary>
    /// Adds nothing to the base display, so calendar items are not shown there.
    /// </summary>
    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
