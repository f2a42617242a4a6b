/*
 * Models a custom field definition: its field type, name, the kind of parent it belongs to, flags
 * with an optional linked field id, and its dropdown options.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public record CustomFieldDefinitionJson : JsonBase
{
    public required CustomFieldDefinitionFieldType Field_Type { get; init; }

    public required string Name { get; init; }

    public required CustomFieldDefinitionParentType Kind { get; init; }

    public required bool Clio_Field { get; init; }

    public required long? Clio_Field_Id { get; init; }

    public required bool Default { get; init; }

    public required ImmutableList<CustomFieldPicklistOptionJson> Dropdown_Options { get; init; }

    /// <summary>
    /// Debugger text shows the field type and name, then passes the Default flag to the status
    /// part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Field_Type).Data.Add(Name).Status.IsDefault(Default);
}
