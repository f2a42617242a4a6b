/*
 * Wraps a single calendar entry in an item response, reading it from the JSON property named Event
 * into the inherited Data.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.RocketMatter;

[DebuggerDisplay(CalendarEntryItemResponseJson.DebuggerDisplayString)]
public record CalendarEntryItemResponseJson : ItemResponseJson<CalendarEntryJson>
{
    [JsonPropertyName("Event")]
    public override CalendarEntryJson? Data { get; init; }
}
