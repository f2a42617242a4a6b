/*
 * Names a dictionary of TaskEntryDetail values under string keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class TaskEntryDetailCache : LegacyDatabaseDictionary<LegacyDatabase, string, TaskEntryDetail>;
