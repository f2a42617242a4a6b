/*
 * Records that hold the attributes of a custom field definition and the options of its picklist.
 * Name, field type, visibility and type are required, while the lookup type and option list may be
 * absent. Each record's debugger display starts from its base record's entries and then appends
 * its own values.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CustomFieldDefinitionJsonAttributes : JsonAttributes
{
    public required string Name { get; init; }

    public required CustomFieldDefinitionJsonFieldType Field_Type { get; init; }

    public required CustomFieldDefinitionJsonVisibility Visibility { get; init; }

    public required JsonType Type { get; init; }

    public JsonType? Lookup_Type { get; init; }

    /// <summary>
    /// Null when the definition carries no option list.
    /// </summary>
    public ImmutableArray<CustomFieldPicklistOptionJson>? List_Options { get; init; }

    /// <summary>
    /// Appends three type values in order (Type, Field_Type, Lookup_Type), then Name as data and
    /// Visibility as status.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Type.Add(Field_Type)
            .Type.Add(Lookup_Type)
            .Data.Add(Name)
            .Status.Add(Visibility);
}

public record CustomFieldPicklistOptionJson : IdRecord<string>
{
    public required string Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
}
