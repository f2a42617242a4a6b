/*
 * Abstract LegacyDatabaseDictionary over LegacyDatabase, long and EntryDescription, with no
 * members of its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

abstract class DescriptionCache : LegacyDatabaseDictionary<LegacyDatabase, long, EntryDescription> { }
