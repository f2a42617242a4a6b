/*
 * Wraps a single activity in an item response, reading it from the JSON property named Activity
 * into the inherited Data.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

[DebuggerDisplay(ActivityItemResponseJson.DebuggerDisplayString)]
public record ActivityItemResponseJson : ItemResponseJson<ActivityJson>
{
    [JsonPropertyName("Activity")]
    public override ActivityJson? Data { get; init; }
}
