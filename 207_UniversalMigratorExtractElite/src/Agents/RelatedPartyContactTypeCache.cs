/*
 * Caches related party contact types from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class RelatedPartyContactTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, RelatedPartyContactType>;
