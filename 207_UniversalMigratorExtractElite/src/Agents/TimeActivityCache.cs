/*
 * Caches time activity records from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class TimeActivityCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeActivity>;
