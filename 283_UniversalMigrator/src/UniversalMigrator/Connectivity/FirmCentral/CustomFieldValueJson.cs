using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.FirmCentral;

// [
// 	{
// 			"companyId": "00000000-0000-0000-0000-000000000001",
// 			"id": "00000000-0000-0000-0000-000000000002",
// 			"entityType": "Client",
// 			"fieldType": "Date",
// 			"fieldName": "Onboarded",
// 			"displayName": "Onboarded",
// 			"isActive": true,
// 			"listOptions": null,
// 			"isOptional": true,
// 			"value": "2023-12-28T06:00:00.000Z"
// 	},
// 	{
// 			"companyId": "00000000-0000-0000-0000-000000000001",
// 			"id": "00000000-0000-0000-0000-000000000003",
// 			"entityType": "Client",
// 			"fieldType": "Flag",
// 			"fieldName": "Is New Client",
// 			"displayName": "Is New Client",
// 			"isActive": true,
// 			"listOptions": null,
// 			"isOptional": true,
// 			"value": true
// 	},
// 	{
// 			"companyId": "00000000-0000-0000-0000-000000000001",
// 			"id": "00000000-0000-0000-0000-000000000004",
// 			"entityType": "Document",
// 			"fieldType": "String",
// 			"fieldName": "Src DB Id",
// 			"displayName": "Src DB Id",
// 			"isActive": true,
// 			"listOptions": null,
// 			"isOptional": true,
// 			"value": "(00000000000000000000000000000000,AAAAAAAAAAAAAAAAAAAAAA)"
// 	},
// 	{
// 			"companyId": "00000000-0000-0000-0000-000000000001",
// 			"id": "00000000-0000-0000-0000-000000000005",
// 			"entityType": "CiSimpleTask",
// 			"fieldType": "Color",
// 			"fieldName": "Color",
// 			"displayName": "Color",
// 			"isActive": true,
// 			"listOptions": null,
// 			"isOptional": true,
// 			"value": "#B71C10"
// 	}
// ]

public record CustomFieldValueJson
	: JsonBase
{
	public string Id { get; init; }

	public CustomFieldDefinitionJsonEntityType EntityType { get; init; }

	public CustomFieldDefinitionJsonFieldType FieldType { get; init; }

	public string? FieldName { get; init; }

	public string? DisplayName { get; init; }

	/// <summary>
	/// Null is shown as enabled in the debugger display, so a missing flag never makes a value look
	/// inactive.
	/// </summary>
	public bool? IsActive { get; init; }

	/// <summary>
	/// Nullable because the service sends "listOptions": null; null and an empty array are
	/// different states here.
	/// </summary>
	public ImmutableArray<string>? ListOptions { get; init; }

	public bool? IsOptional { get; init; }

	/// <summary>
	/// Kept as text even though the samples send dates, booleans and colours; the caller must read
	/// it according to FieldType.
	/// </summary>
	public string Value { get; init; }

	/// <summary>
	/// Not present in the sample payloads, so it stays null unless it is filled in after reading.
	/// </summary>
	public ImmutableArray<string>? Discriminators { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Id)
			.Type.Add(EntityType)
			.Type.Add(FieldType)
			.Data.Add(DisplayName)
			.Data.Add(Value)
			.Status.IsEnabled(IsActive ?? true)
			;
	}
}
