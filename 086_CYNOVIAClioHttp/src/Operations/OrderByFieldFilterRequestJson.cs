/*
 * Builds the request content as an order clause without using the base record's content. For
 * example, Field "name" with Descending gives "name(desc)". Any Order other than Ascending yields
 * desc.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record OrderByFieldFilterRequestJson : FilterRequestJson
{
    public required string Field { get; init; } = "";
    public required SortOrder Order { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Field, nameof(Field)).Postfix.Add(Order);

    protected override ExpandoObject GetNextContent()
        => FilterRequests.OrderBy_Custom(
                Field + "(" + (Order is SortOrder.Ascending ? "asc" : "desc") + ")"
           ).GetContent();
}
