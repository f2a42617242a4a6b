/*
 * Page header shared by data-page responses, holding the current page and the total item count,
 * both nullable so absent fields stay distinguishable.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public record GetDataPageResponseJson : global::System.Text.Json.JsonRecord
{
    public global::System.Nullable<long> Cur_Page { get; init; }

    public global::System.Nullable<long> Total_Items { get; init; }

    public override global::System.DisplayBuilder GetDebuggerDisplayBuilder(global::System.DisplayBuilder Builder)
    {
        // Appends Cur_Page and Total_Items to the base debugger text, each with its own label.
        return base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(this.Cur_Page, HoneybookExtensions.aa.mk()).Postfix.AddExpression(this.Total_Items, HoneybookExtensions.aa.ml());
    }
}
