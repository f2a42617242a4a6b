/*
 * A string-keyed dictionary of TaskEntry values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class TaskEntryCache : LegacyDatabaseDictionary<LegacyDatabase, string, TaskEntry>;
