/*
 * Codes final time activity kinds as values 0, 1 and 2, with zero the default.
 */
namespace UniversalMigrator.Extract.Liberate.Legacy;

enum TimeActivityFinalKind
{
	Unknown = 0,
	Unknown1 = 1,
	Unknown31 = 2,
}
