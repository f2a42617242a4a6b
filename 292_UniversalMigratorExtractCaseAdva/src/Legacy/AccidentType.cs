/*
 * Classifies a matter's accident; Unknown is 0, the enum's default value.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum AccidentType
{
	Unknown,
	WorkersCompensation,
	OccupationalDisease
}
