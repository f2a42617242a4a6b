/*
 * Names the billed states of an activity, with Unknown as the zero default.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum ActivityBilledStatus
{
	Unknown = 0,
	Unbilled = 1,
	Billed = 2
}
