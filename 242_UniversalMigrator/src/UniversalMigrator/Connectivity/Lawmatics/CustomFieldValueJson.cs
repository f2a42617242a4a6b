/*
 * Records for a custom field value read back from the service. The base keeps the name, the field
 * type and the formatted text. The generic record adds the typed Value.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomFieldValueJson : IdRecord<string>
{
    public required string Name { get; init; }

    public required CustomFieldDefinitionJsonFieldType Field_Type { get; init; }

    public required string Formatted_Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Field_Type)
            .Data.AddNameValue(Name, Formatted_Value);
}

public record CustomFieldValueJson<TValue> : CustomFieldValueJson
{
    public required TValue Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value);
}

/// <summary>
/// Adds no members, so it holds only the base's name, field type and formatted text.
/// </summary>
public record UnknownCustomFieldValueJson : CustomFieldValueJson;
