/*
 * Shared shape of custom field definitions, inherited unchanged by the contact and matter
 * variants: name, directions, display order, code, state flags and an optional field type.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeadDocket;

public record CustomFieldDefinitionJson : JsonRecord<Int64>
{
    public String? FieldName { get; init; }
    public String? Directions { get; init; }
    public Int64 DisplayOrder { get; init; }
    public String? Code { get; init; }
    public Boolean ReadOnly { get; init; }
    public Boolean Required { get; init; }
    public Boolean Disabled { get; init; }
    public Boolean Hidden { get; init; }
    public CustomFieldDefinitionJsonFieldType? FieldType { get; init; }

    /// <summary>
    /// The debugger display adds the field name after the base record's data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(FieldName);
}
