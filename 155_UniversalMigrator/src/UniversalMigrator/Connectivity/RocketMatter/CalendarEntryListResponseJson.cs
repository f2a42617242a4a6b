/*
 * Holds one page of calendar entries, reading the JSON array Events into the inherited Data, which
 * stays null when the array is absent.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

[DebuggerDisplay(CalendarEntryListResponseJson.DebuggerDisplayString)]
public record CalendarEntryListResponseJson : PageResponseJson<CalendarEntryJson>
{
    [JsonPropertyName("Events")]
    public override ImmutableArray<CalendarEntryJson>? Data { get; init; }
}
