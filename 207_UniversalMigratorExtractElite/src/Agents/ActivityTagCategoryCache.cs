/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, string and ActivityTagCategory, and adds no
 * members of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ActivityTagCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, string, ActivityTagCategory> { }
