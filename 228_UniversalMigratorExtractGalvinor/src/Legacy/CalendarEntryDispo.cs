/*
 * Holds a calendar entry disposition; only OffCalendar is named besides Unknown.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum CalendarEntryDispo
{
	Unknown = 0,
	OffCalendar = 1
}
