/*
 * Holds one custom attribute value from a search result, with its description. It converts to the
 * container-item attribute form, which stores values as an array.
 */
using System.Collections.Immutable;
using System.Data;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record SearchResultCustomAttributeValueJson : global::System.Text.Json.JsonRecord<long>
{
    private readonly string myValue;
    private readonly string myDescription;
    public string Value
    {
        get => myValue;
        init => myValue = value;
    }

    public string Description
    {
        get => myDescription;
        init => myDescription = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The debugger display shows Id as the id, Value as data and Description as the postfix.
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Id
                   .Add(Id)
                   .Data
                   .Add(Value)
                   .Postfix
                   .Add(Description);
    }

    public SearchResultCustomAttributeValueJson()
    {
        // An instance created without setting these properties holds empty strings rather than
        // null.
        myValue = string.Empty;
        myDescription = string.Empty;
    }
}

public static class SearchResultCustomAttributeValueJsonExtensions
{
    public static ImmutableList<NevCustomAttributeValueJson> ToContainerItemCustomAttributeValueJson(
        this IEnumerable<SearchResultCustomAttributeValueJson> This)
    {
        // Maps each element in order into an immutable list.
        return This.Select(x => x.ToContainerItemCustomAttributeValueJson())
                   .ToImmutableList();
    }

    public static NevCustomAttributeValueJson ToContainerItemCustomAttributeValueJson(
        this SearchResultCustomAttributeValueJson This)
    {
        // The id is normalized by NormalizeIdUpper, and the single value is wrapped in a
        // one-element immutable array without copying it.
        return new NevCustomAttributeValueJson
        {
             Id = AttributeDefinitions.NormalizeIdUpper(This.Id),
             Value = ImmutableCollectionsMarshal.AsImmutableArray(new[]
             {
                  This.Value
             })
        };
    }
}
