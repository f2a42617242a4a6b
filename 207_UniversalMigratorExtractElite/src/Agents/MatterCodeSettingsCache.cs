/*
 * Caches matter code settings from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterCodeSettingsCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterCodeSettings>;
