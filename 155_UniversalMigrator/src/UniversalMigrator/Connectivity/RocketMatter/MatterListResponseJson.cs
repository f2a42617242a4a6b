/*
 * Reads a page of matters from the "Matters" property into the shared page base's Data.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record MatterListResponseJson : PageResponseJson<MatterJson>
{
	[JsonPropertyName("Matters")]
	public override ImmutableArray<MatterJson>? Data { get; init; }
}
