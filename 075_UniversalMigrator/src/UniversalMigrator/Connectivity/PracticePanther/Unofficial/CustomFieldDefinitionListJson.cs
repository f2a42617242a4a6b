/*
 * Holds one user-defined custom-field definition as a record of init-only properties based on
 * JsonBase. Its debugger display adds the field's object and value types, its required, default
 * and deleted flags, and its name.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

/// <summary>
/// Definition of an user-defined custom-field <br/>
/// See: https://developers.practicepanther.com/resources/legacy-api/#custom-field-endoints-CustomFieldAPI-GET-CustomFieldDefinitionList
/// </summary>
public record CustomFieldDefinitionListJson : JsonBase
{
    public string ObjectTypeName { get; init; } = string.Empty;
    public string ValueTypeName { get; init; } = string.Empty;
    public bool IsIncludeInList { get; init; }
    public string HelpText { get; init; } = string.Empty;
    public string Tooltip { get; init; } = string.Empty;
    /// <summary>
    /// These typed values sit beside the ObjectTypeName and ValueTypeName strings, and only the
    /// typed ones appear in the debugger display.
    /// </summary>
    public CustomFieldDefinitionObjectType ObjectType { get; init; }
    public int RowIndex { get; init; }
    public System.DateTimeOffset CreatedDate { get; init; }
    public System.DateTimeOffset LastModifiedDate { get; init; }
    public UserReferenceJson CreatedBy { get; init; }
    public UserReferenceJson LastModifiedBy { get; init; }
    public CustomFieldDefinitionValueType ValueType { get; init; }
    public string Name { get; init; } = string.Empty;
    public bool IsDeleted { get; init; }
    public bool IsRequired { get; init; }
    public bool IsDefault { get; init; }
    /// <summary>
    /// Unlike the other strings this one has no default, so it stays null when unset, as do both
    /// user references.
    /// </summary>
    public string DropDownListValues { get; init; }
    /// <summary>
    /// The base builder runs first, so its entries precede those chained here.
    /// </summary>
    public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add((object)this.ObjectType).Type.Add((object)this.ValueType).Status.IsRequired(this.IsRequired).Status.IsDefault(this.IsDefault).Status.IsDeleted(this.IsDeleted).Data.Add(this.Name);
}
