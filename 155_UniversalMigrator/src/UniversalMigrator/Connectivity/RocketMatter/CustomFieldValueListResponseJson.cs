/*
 * List response that reads the JSON array CustomFields into the inherited Data property, which
 * stays null when that property is absent.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.RocketMatter;

[PublicAPI]
public record CustomFieldValueListResponseJson : PageResponseJson<CustomFieldValueJson>
{
	[JsonPropertyName("CustomFields")]
	public override ImmutableArray<CustomFieldValueJson>? Data { get; init; }
}
