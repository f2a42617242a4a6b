/*
 * Ranks task priority from Low (1) to High (3), with Unknown as 0.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal enum TaskEntryPriority
{
	Unknown,
	Low,
	Normal,
	High
}
