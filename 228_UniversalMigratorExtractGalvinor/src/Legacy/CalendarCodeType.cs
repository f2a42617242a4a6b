/*
 * Sorts calendar codes into category, location and holiday, with Unknown at zero.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum CalendarCodeType
{
	Unknown = 0,
	Category = 1,
	Location = 2,
	Holiday = 3
}
