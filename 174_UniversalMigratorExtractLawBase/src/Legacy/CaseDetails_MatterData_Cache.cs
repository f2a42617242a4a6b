/*
 * Reuses LegacyDatabaseArray over LegacyDatabase for CaseDetails_MatterData rows, adding no
 * members of its own.
 */
namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class CaseDetails_MatterData_Cache
	: LegacyDatabaseArray<
		LegacyDatabase,
		CaseDetails_MatterData
	> {
}
