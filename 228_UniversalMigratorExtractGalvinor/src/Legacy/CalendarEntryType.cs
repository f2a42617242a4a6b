/*
 * Tells calendar entries, memos, reminders and tasks apart, with Unknown at zero.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum CalendarEntryType
{
	Unknown = 0,
	CalendarEntry = 1,
	Memo = 2,
	Reminder = 3,
	Task = 4
}
