/*
 * Single-matter response whose Data payload is read from the JSON property named Matter.
 */
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record MatterItemResponseJson : ItemResponseJson<MatterJson>
{

	[JsonPropertyName("Matter")]
	public override MatterJson Data { get; init; }
}
