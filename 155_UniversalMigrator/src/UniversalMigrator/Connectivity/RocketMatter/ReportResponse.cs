/*
 * Reads report rows of any type from the "ReportData" property into the page base's Data.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record ReportResponse<TJson> : PageResponseJson<TJson>
{
	[JsonPropertyName("ReportData")]
	public override ImmutableArray<TJson>? Data { get; init; }
}
