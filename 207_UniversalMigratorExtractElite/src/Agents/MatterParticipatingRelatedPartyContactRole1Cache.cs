/*
 * Caches MatterParticipatingRelatedPartyContactRole1 records from the legacy database, keyed by
 * string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterParticipatingRelatedPartyContactRole1Cache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterParticipatingRelatedPartyContactRole1>;
