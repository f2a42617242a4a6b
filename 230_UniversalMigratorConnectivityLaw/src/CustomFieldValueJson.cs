/*
 * Holds one named custom field value from JSON, with Value read through StringParseJsonConverter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawcus;

public record CustomFieldValueJson : JsonRecord
{
    public string? Name { get; init; }
    public CustomFieldDefinitionJsonType Type { get; init; }

    [JsonConverter(typeof(StringParseJsonConverter))]
    public string? Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base entries come first, then Name goes in the Id slot, Type in Type and Value in
        // Data.
        return base.GetDebuggerDisplayBuilder(Builder).Id.Add(Name).Type.Add(Type).Data.Add(Value);
    }
}
