/*
 * Caches DocumentFolder records read from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentFolderCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolder>
{
}
