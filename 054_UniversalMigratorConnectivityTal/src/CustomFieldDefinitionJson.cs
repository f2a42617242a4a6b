/*
 * Immutable record describing one custom field definition: its section, names, type codes, layout
 * position, dropdown choices, flags, nested details and tags, with a debugger display that extends
 * the base one with the field name.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

using System.Collections.Immutable;

public record CustomFieldDefinitionJson : JsonBase<long>
{
    public long CustomSectionId { get; init; }
    public string? Name { get; init; }
    public string? InternalName { get; init; }
    public string? Instructions { get; init; }
    public string? FieldSelector { get; init; }
    public long CustomFieldType { get; init; }
    public long CustomActionButtonType { get; init; }
    public long PersonFilter { get; init; }
    public long Row { get; init; }
    public long OrderInRow { get; init; }
    /// <summary>
    /// Because ImmutableArray is a struct, the nullable wrapper lets a missing list stay null
    /// rather than become a default array.
    /// </summary>
    public ImmutableArray<string>? DropdownItems { get; init; }
    public bool IsObsolete { get; init; }
    public bool IsLocked { get; init; }
    public bool IsRequired { get; init; }
    public CustomFieldDefinitionJsonDetails? CustomFieldDetails { get; init; }
    public string? CustomFieldDetailsJson { get; init; }
    public string? Notes { get; init; }
    public ImmutableArray<object>? Tags { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }

}
