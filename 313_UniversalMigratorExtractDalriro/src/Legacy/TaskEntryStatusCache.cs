/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed TaskEntryStatus values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class TaskEntryStatusCache : LegacyDatabaseDictionary<LegacyDatabase, long, TaskEntryStatus>
{
}
