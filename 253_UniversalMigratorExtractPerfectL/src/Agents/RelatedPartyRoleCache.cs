/*
 * Caches RelatedPartyRole records read from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class RelatedPartyRoleCache
	: LegacyDatabaseDictionary<LegacyDatabase, string, RelatedPartyRole>
{
}
