/*
 * Caches DocumentLink records read from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentLinkCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, DocumentLink>
{
}
