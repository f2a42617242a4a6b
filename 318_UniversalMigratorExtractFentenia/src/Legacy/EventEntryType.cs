/*
 * Translates stored entry-type codes: 1 gives CalendarEntry, 2 gives TaskEntry, and any other
 * value, including 0, gives Unknown, the enum's default.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

public enum EventEntryType
{
	Unknown,
	CalendarEntry,
	TaskEntry,
}

internal static class EventEntryTypes
{
	public static global::UniversalMigrator.Extract.Fentenia.Legacy.EventEntryType Parse( long Input )
	{
		global::UniversalMigrator.Extract.Fentenia.Legacy.EventEntryType Result;

		if( Input == 1L )
		{
			Result = EventEntryType.CalendarEntry;
		}
		else if( Input == 2L )
		{
			Result = EventEntryType.TaskEntry;
		}
		else
		{
			Result = EventEntryType.Unknown;
		}

		return Result;
	}
}
