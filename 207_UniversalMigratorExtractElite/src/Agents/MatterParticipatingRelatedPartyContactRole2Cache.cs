/*
 * Caches MatterParticipatingRelatedPartyContactRole2 records from the legacy database, keyed by
 * string.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class MatterParticipatingRelatedPartyContactRole2Cache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterParticipatingRelatedPartyContactRole2>;
