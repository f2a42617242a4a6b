/*
 * Caches practice area records from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, string, PracticeArea>;
