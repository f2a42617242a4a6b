/*
 * Describes one custom field definition: which parent type it applies to, its name, data type and
 * remarks, all as init-only record properties.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record CustomFieldDefinitionJson : JsonBase<string>
{
    public CustomFieldDefinitionJsonParentType ParentType { get; init; }

    public string? FieldName { get; init; }

    public CustomFieldDefinitionJsonDataType FieldDataType { get; init; }

    public string? Remarks { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Each section accessor is followed by Add, and each Add returns the builder, so data
        // type, field name and parent type land in Type, Data and Postfix respectively.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type
            .Add(FieldDataType)
            .Data
            .Add(FieldName)
            .Postfix
            .Add(ParentType);
    }
}
