/*
 * Reads CalendarEntryJson records from the calendar_entries path, one by id or all as a list.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public class CalendarEntryEndpoint()
	: JsonEndpoint<CalendarEntryJson>
{
	protected override string GetFragment() => "calendar_entries";
}
