/*
 * Page of task entries; the Tasks JSON property fills the nullable array whose length the base
 * page display counts.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

using System.Collections.Immutable;
using System.Text.Json.Serialization;

public record TaskEntryListResponseJson : PageResponseJson<TaskEntryJson> {
	[JsonPropertyName("Tasks")]
	public override System.Nullable<ImmutableArray<TaskEntryJson>> Data {
#pragma warning disable IDE0032
		get => field;
		init => field = value;
#pragma warning restore IDE0032
	}
}
