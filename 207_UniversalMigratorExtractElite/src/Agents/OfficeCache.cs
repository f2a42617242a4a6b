/*
 * Caches office records from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class OfficeCache : LegacyDatabaseDictionary<LegacyDatabase, string, Office>;
