/*
 * One calendar entry, linking a project id to an optional calendar event id.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record ProjectCalendarEntryJson : JsonRecord<string>
{
	public long ProjectId { get; init; }

	public string? CalendarEventId { get; init; }
}
