/*
 * Filters by an external property name and value pair: GetNextContent appends both to the base
 * content in that order, each under its own key, and the debugger display lists them together in
 * its Id part.
 */
using System.Dynamic;

namespace CYNOVIA.Clio.Http.Operations;

public record ExternalPropertyFilterRequestJson : FilterRequestJson
{
    /// <summary>External Property Name.</summary>
    /// <see href="https://docs.developers.clio.com/clio-manage/api-reference/#tag/External-Properties/paths/~1api~1v4~1external_properties~1%7Bid%7D/get"/>
    public string Name { get; init; } = "";

    /// <summary>External Property Value.</summary>
    /// <see href="https://docs.developers.clio.com/clio-manage/api-reference/#tag/External-Properties/paths/~1api~1v4~1external_properties/get"/>
    public string Value { get; init; } = "";

    /// <summary>
    /// A null from the base short-circuits both additions, so neither key is written.
    /// </summary>
    protected override ExpandoObject GetNextContent() => base.GetNextContent()?.
        AddProperty(Name, "external_property_name")?.
        AddProperty(Value, "external_property_value");

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).
        Id.AddExpression(Value, Name);
}
