/*
 * Array-style cache of time activity draft stages from the legacy database.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class TimeActivityDraftStageCache
	: LegacyDatabaseArray<LegacyDatabase, TimeActivityDraftStage>;
