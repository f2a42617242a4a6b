/*
 * Response for a single task; the payload binds to the JSON property named Task, not Data.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

using System.Text.Json.Serialization;

public record TaskEntryItemResponseJson : ItemResponseJson<TaskEntryJson> {
	[JsonPropertyName("Task")]
	public override TaskEntryJson Data {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}
}
