/*
 * Reuses LegacyDatabaseDictionary keyed by long for CaseFileToPracticeArea_PracticeArea rows;
 * PracticeAreaCache reads its SafeValues to build practice-area names.
 */
namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class CaseFileToPracticeArea_PracticeArea_Cache
	: LegacyDatabaseDictionary<
			LegacyDatabase,
			long,
			CaseFileToPracticeArea_PracticeArea
		> {
}
