/*
 * Caches task entries loaded from the legacy database, keyed by string.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal class TaskEntryCache : LegacyDatabaseDictionary<LegacyDatabase, string, TaskEntry>
{

}
