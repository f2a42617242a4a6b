/*
 * Maps task-like activities by adding priority, the regarding lookup and percent complete to the
 * ActivityPointerJson fields. Priority and regarding each arrive as a raw value plus an annotation
 * property holding its formatted text or lookup type.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public record TaskEntryBaseJson : ActivityPointerJson
{
	[JsonPropertyName("prioritycode")]
	public long? PriorityCode_Id { get; init; }

	[JsonPropertyName("prioritycode@OData.Community.Display.V1.FormattedValue")]
	public string? PriorityCode_Text { get; init; }

	[JsonPropertyName("_regardingobjectid_value")]
	public string? Regarding_Id { get; init; }

	[JsonPropertyName("_regardingobjectid_value@Microsoft.Dynamics.CRM.lookuplogicalname")]
	public string? Regarding_Type { get; init; }

	public decimal? PercentComplete { get; init; }
}
