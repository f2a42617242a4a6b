/*
 * Closes LegacyDatabaseDictionary over LegacyDatabase, string and Matter, and adds no members of
 * its own.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, Matter> { }
