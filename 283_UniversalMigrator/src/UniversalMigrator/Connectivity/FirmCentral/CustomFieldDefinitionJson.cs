/*
 * Holds one custom field definition shaped like the sample below. It adds its ID, entity type,
 * field type, display name and active flag to the debugger display that the base record builds.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral;

// {
//   "companyId": "00000000-0000-0000-0000-000000000001",
//   "displayName": "Voip2",
//   "fieldName": "Voip2",
//   "entityType": "CITreatEngagementList",
//   "fieldType": "String",
//   "fieldStatus": "Active",
//   "isOptional": true,
//   "listValues": []
// }

public record CustomFieldDefinitionJson
	: JsonBase
{
	public string Guid { get; init; }

	public string DisplayName { get; init; }

	public string FieldName { get; init; }

	public CustomFieldDefinitionJsonEntityType EntityType { get; init; }

	public CustomFieldDefinitionJsonFieldType FieldType { get; init; }

	public bool IsActive { get; init; }

	public bool IsOptional { get; init; }

	/// <summary>
	/// This is nullable, so a missing list (null) stays separate from an empty one such as the
	/// sample's [].
	/// </summary>
	public ImmutableArray<string>? ListValues { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Guid)
			.Type.Add(EntityType)
			.Type.Add(FieldType)
			.Data.Add(DisplayName)
			.Status.IsEnabled(IsActive)
			;
	}
}
