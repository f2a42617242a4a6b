/*
 * Holds one page of activities, reading the JSON array Activities into the inherited Data, which
 * stays null if absent.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

[DebuggerDisplay(ActivityListResponseJson.DebuggerDisplayString)]
public record ActivityListResponseJson : PageResponseJson<ActivityJson>
{
    [JsonPropertyName("Activities")]
    public override ImmutableArray<ActivityJson>? Data { get; init; }
}
