/*
 * Holds one custom field value, linked to its parent record by type, name and id and to its field
 * by name and id.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record CustomFieldValueJson : JsonBase<string>
{
    /// <summary>
    /// Uses the definition's parent-type enum, so values and definitions share the same set of
    /// parent categories.
    /// </summary>
    public CustomFieldDefinitionJsonParentType ParentType { get; init; }

    public string? ParentName { get; init; }

    public string? ParentId { get; init; }

    public string? FieldName { get; init; }

    public string? FieldId { get; init; }

    public string? Value { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Value)
            .Postfix.Add(ParentType);
    }
}
