/*
 * Caches matter origination roles from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterOriginationRoleCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterOriginationRole>;
