/*
 * Caches related party contacts from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class RelatedPartyContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, RelatedPartyContact>;
