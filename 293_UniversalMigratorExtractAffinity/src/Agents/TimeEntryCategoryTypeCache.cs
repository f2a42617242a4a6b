/*
 * Typed cache of legacy time entry template types, using a long key type.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class TimeEntryCategoryTypeCache() : LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.TimeEntryTemplateType>;
