/*
 * Describes the attribute metadata returned by the Dynamics CRM Web API as an immutable record
 * that System.Text.Json can deserialize. The "@odata.type" value in each JSON object selects which
 * derived record is created, and every property is then filled through its init accessor. Each
 * property stores its value in a private readonly backing field, so an instance cannot change
 * after construction except through a record with-expression. The debugger display chains onto the
 * base record's builder and adds the attribute's logical name and its user-localized label.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

// During deserialization the "@odata.type" string is matched against the JsonDerivedType values
// below to choose the concrete record. For example,
// "#Microsoft.Dynamics.CRM.BooleanAttributeMetadata" yields a BooleanAttributeMetadataJson. An
// object without this property is read as the base AttributeMetadataJson. Any new subtype needs
// its own JsonDerivedType entry here before it can be produced.
[JsonPolymorphic(TypeDiscriminatorPropertyName = "@odata.type")]
[JsonDerivedType(typeof(BigIntAttributeMetadataJson), "#Microsoft.Dynamics.CRM.BigIntAttributeMetadata")]
[JsonDerivedType(typeof(BooleanAttributeMetadataJson), "#Microsoft.Dynamics.CRM.BooleanAttributeMetadata")]
[JsonDerivedType(typeof(DateTimeAttributeMetadataJson), "#Microsoft.Dynamics.CRM.DateTimeAttributeMetadata")]
[JsonDerivedType(typeof(DecimalAttributeMetadataJson), "#Microsoft.Dynamics.CRM.DecimalAttributeMetadata")]
[JsonDerivedType(typeof(DoubleAttributeMetadataJson), "#Microsoft.Dynamics.CRM.DoubleAttributeMetadata")]
[JsonDerivedType(typeof(EntityNameAttributeMetadataJson), "#Microsoft.Dynamics.CRM.EntityNameAttributeMetadata")]
[JsonDerivedType(typeof(ImageAttributeMetadataJson), "#Microsoft.Dynamics.CRM.ImageAttributeMetadata")]
[JsonDerivedType(typeof(IntegerAttributeMetadataJson), "#Microsoft.Dynamics.CRM.IntegerAttributeMetadata")]
[JsonDerivedType(typeof(LookupAttributeMetadataJson), "#Microsoft.Dynamics.CRM.LookupAttributeMetadata")]
[JsonDerivedType(typeof(MemoAttributeMetadataJson), "#Microsoft.Dynamics.CRM.MemoAttributeMetadata")]
[JsonDerivedType(typeof(MoneyAttributeMetadataJson), "#Microsoft.Dynamics.CRM.MoneyAttributeMetadata")]
[JsonDerivedType(typeof(MultiSelectAttributeMetadataJson), "#Microsoft.Dynamics.CRM.MultiSelectPicklistAttributeMetadata")]
[JsonDerivedType(typeof(PicklistAttributeMetadataJson), "#Microsoft.Dynamics.CRM.PicklistAttributeMetadata")]
[JsonDerivedType(typeof(StateAttributeMetadataJson), "#Microsoft.Dynamics.CRM.StateAttributeMetadata")]
[JsonDerivedType(typeof(StatusAttributeMetadataJson), "#Microsoft.Dynamics.CRM.StatusAttributeMetadata")]
[JsonDerivedType(typeof(StringAttributeMetadataJson), "#Microsoft.Dynamics.CRM.StringAttributeMetadata")]
public record AttributeMetadataJson : AuditBaseJson
{
   // The backing fields are readonly and are assigned only by the init accessors, which keeps the
   // record immutable once the serializer or an object initializer has finished.
   private readonly string? _attributeOf;
   private readonly string? _attributeType;
   private readonly long _columnNumber;
   // A flag missing from the JSON keeps its default of false, so false may mean the service
   // reported false or that it did not send the flag at all.
   private readonly bool _isLogical;
   private readonly bool _isCustomAttribute;
   private readonly bool _isPrimaryId;
   private readonly bool _isValidODataAttribute;
   private readonly bool _isPrimaryName;
   private readonly bool _isValidForCreate;
   private readonly bool _isValidForRead;
   private readonly bool _isValidForUpdate;
   private readonly bool _canBeSecuredForRead;
   private readonly bool _canBeSecuredForCreate;
   private readonly bool _canBeSecuredForUpdate;
   private readonly bool _isSecured;
   private readonly bool _isRetrievable;
   private readonly bool _isFilterable;
   private readonly bool _isSearchable;
   private readonly bool _isManaged;
   private readonly bool _isValidForForm;
   private readonly bool _isRequiredForForm;
   private readonly bool _isValidForGrid;
   private readonly string? _schemaName;
   private readonly string? _externalName;
   private readonly bool _isDataSourceSecret;
   private readonly string? _inheritsFrom;
   private readonly string? _linkedAttributeId;
   private readonly string? _logicalName;
   private readonly string? _deprecatedVersion;
   private readonly string? _introducedVersion;
   private readonly string? _entityLogicalName;
   // The nullable wrapper keeps Targets null when the property is absent. Without it the field
   // would hold a default ImmutableArray, whose members throw when used.
   private readonly ImmutableArray<string>? _targets;
   private readonly LabelJson? _description;
   private readonly LabelJson? _displayName;
   // MaxLength sits on the base record, so every subtype exposes it. A payload without this
   // property leaves it at 0.
   private readonly long _maxLength;

   /// <inheritdoc />
   [JsonPropertyName("MetadataId")]
   public override string? Id
   {
		// The getter and the init accessor pass straight through to the base Id. The override
		// exists only to bind the JSON name "MetadataId" to that key.
		get => base.Id;
		init => base.Id = value;
	}

	public string? AttributeOf
   {
      get => _attributeOf;
      init => _attributeOf = value;
   }

   public string? AttributeType
   {
      get => _attributeType;
      init => _attributeType = value;
   }

   public long ColumnNumber
   {
      get => _columnNumber;
      init => _columnNumber = value;
   }

   public bool IsLogical
   {
      get => _isLogical;
      init => _isLogical = value;
   }

   public bool IsCustomAttribute
   {
      get => _isCustomAttribute;
      init => _isCustomAttribute = value;
   }

   public bool IsPrimaryId
   {
      get => _isPrimaryId;
      init => _isPrimaryId = value;
   }

   public bool IsValidODataAttribute
   {
      get => _isValidODataAttribute;
      init => _isValidODataAttribute = value;
   }

   public bool IsPrimaryName
   {
      get => _isPrimaryName;
      init => _isPrimaryName = value;
   }

   public bool IsValidForCreate
   {
      get => _isValidForCreate;
      init => _isValidForCreate = value;
   }

   public bool IsValidForRead
   {
      get => _isValidForRead;
      init => _isValidForRead = value;
   }

   public bool IsValidForUpdate
   {
      get => _isValidForUpdate;
      init => _isValidForUpdate = value;
   }

   public bool CanBeSecuredForRead
   {
      get => _canBeSecuredForRead;
      init => _canBeSecuredForRead = value;
   }

   public bool CanBeSecuredForCreate
   {
      get => _canBeSecuredForCreate;
      init => _canBeSecuredForCreate = value;
   }

   public bool CanBeSecuredForUpdate
   {
      get => _canBeSecuredForUpdate;
      init => _canBeSecuredForUpdate = value;
   }

   public bool IsSecured
   {
      get => _isSecured;
      init => _isSecured = value;
   }

   public bool IsRetrievable
   {
      get => _isRetrievable;
      init => _isRetrievable = value;
   }

   public bool IsFilterable
   {
      get => _isFilterable;
      init => _isFilterable = value;
   }

   public bool IsSearchable
   {
      get => _isSearchable;
      init => _isSearchable = value;
   }

   public bool IsManaged
   {
      get => _isManaged;
      init => _isManaged = value;
   }

   public bool IsValidForForm
   {
      get => _isValidForForm;
      init => _isValidForForm = value;
   }

   public bool IsRequiredForForm
   {
      get => _isRequiredForForm;
      init => _isRequiredForForm = value;
   }

   public bool IsValidForGrid
   {
      get => _isValidForGrid;
      init => _isValidForGrid = value;
   }

   public string? SchemaName
   {
      get => _schemaName;
      init => _schemaName = value;
   }

   public string? ExternalName
   {
      get => _externalName;
      init => _externalName = value;
   }

   public bool IsDataSourceSecret
   {
      get => _isDataSourceSecret;
      init => _isDataSourceSecret = value;
   }

   public string? InheritsFrom
   {
      get => _inheritsFrom;
      init => _inheritsFrom = value;
   }

   public string? LinkedAttributeId
   {
      get => _linkedAttributeId;
      init => _linkedAttributeId = value;
   }

   public string? LogicalName
   {
      get => _logicalName;
      init => _logicalName = value;
   }

   public string? DeprecatedVersion
   {
      get => _deprecatedVersion;
      init => _deprecatedVersion = value;
   }

   public string? IntroducedVersion
   {
      get => _introducedVersion;
      init => _introducedVersion = value;
   }

   public string? EntityLogicalName
   {
      get => _entityLogicalName;
      init => _entityLogicalName = value;
   }

   // Callers must check for null before enumerating Targets, because a payload that lacks the
   // property leaves it null.
   public ImmutableArray<string>? Targets
   {
      get => _targets;
      init => _targets = value;
   }

   public LabelJson? Description
   {
      get => _description;
      init => _description = value;
   }

   public LabelJson? DisplayName
   {
      get => _displayName;
      init => _displayName = value;
   }

   // Read as a long, so a large length in the payload fits without overflow. Callers cannot tell 0
   // apart from a missing value.
   public long MaxLength
   {
      get => _maxLength;
      init => _maxLength = value;
   }

   // The base builder runs first, and then LogicalName is added to the data section and the label
   // to the postfix. The null-conditional chain passes null to Add when DisplayName, its
   // UserLocalizedLabel or that label's text is missing, so it does not throw.
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(LogicalName)
      .Postfix.Add(DisplayName?.UserLocalizedLabel?.Label);

}

/// <summary>
/// Represents a subtype of AttributeMetadata that supports 64-bit integers.
/// </summary>
public record BigIntAttributeMetadataJson : AttributeMetadataJson
{
}

/// <summary>
/// Represents a subtype of AttributeMetadata that supports Boolean values.
/// </summary>
public record BooleanAttributeMetadataJson : AttributeMetadataJson
{
}

/// <summary>
/// Represents a subtype of AttributeMetadata that supports strings.
/// </summary>
public record StringAttributeMetadataJson : AttributeMetadataJson
{
}
