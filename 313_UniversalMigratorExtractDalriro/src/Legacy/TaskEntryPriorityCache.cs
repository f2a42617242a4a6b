/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed TaskEntryPriority values, adding no
 * members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class TaskEntryPriorityCache : LegacyDatabaseDictionary<LegacyDatabase, long, TaskEntryPriority>
{
}
