/*
 * Page header for item-page responses, carrying the page number, page count and item count as
 * nullable longs.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public record GetItemsPageResponseJson : global::System.Text.Json.JsonRecord
{
    public global::System.Nullable<long> Page { get; init; }

    public global::System.Nullable<long> Total_Pages { get; init; }

    public global::System.Nullable<long> Total_Items { get; init; }

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        // The debugger text shows Page and Total_Items after the base text; Total_Pages is not
        // part of it.
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(this.Page, HoneybookExtensions.aa.mp()).Postfix.AddExpression(this.Total_Items, HoneybookExtensions.aa.ml());
    }
}
