/*
 * Sorts activities into kinds; zero, the default value, means Unknown.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum ActivityKind
{
	Unknown = 0,
	Time = 1,
	Expense = 2,
	Fee = 3,
	SystemConfig = 4
}
