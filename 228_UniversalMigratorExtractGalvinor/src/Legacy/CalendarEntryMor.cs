/*
 * Names calendar entry values; Unknown_M and Unknown_S are members of their own, distinct from
 * Unknown.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum CalendarEntryMor
{
	Unknown = 0,
	Court = 1,
	Unknown_M = 2,
	Unknown_S = 3
}
