/*
 * Immutable record describing one search field: string identifiers and a name, a set of boolean
 * kind flags, numeric type codes, and an ordered chain of SearchChainJson entries.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity;
namespace UniversalMigrator.Connectivity.CenterBase.Json;
public record SearchFieldJson : JsonBase
{
    public string ctsType { get; init; }
    public string FieldId { get; init; }
    /// <summary>
    /// These kind flags are independent booleans, so nothing here stops several from being true at
    /// once or requires any to be true.
    /// </summary>
    public bool IsDateField { get; init; }
    public bool IsDateTimeField { get; init; }
    public bool IsPhoneField { get; init; }
    public bool IsAddressField { get; init; }
    public bool IsEmailField { get; init; }
    public bool IsUserField { get; init; }
    public bool IsUserGroupField { get; init; }
    public bool IsLookupField { get; init; }
    public bool IsMemoField { get; init; }
    public bool IsYesNoField { get; init; }
    public bool IsMultiEditable { get; init; }
    public long parentFieldType { get; init; }
    public long ObjectType { get; init; }
    public long ItemType { get; init; }
    public long LookupType { get; init; }
    public long FieldType { get; init; }
    /// <summary>
    /// No default is assigned, so Chain stays null unless an initializer or deserializer sets it.
    /// </summary>
    public ImmutableList<SearchChainJson> Chain { get; init; }
    public bool HasDropDownValues { get; init; }
    public long FormulaId { get; init; }
    public long TaggingType { get; init; }
    public long HighlightTagType { get; init; }
    public string Name { get; init; }
}
