/*
 * Caches DocumentFolderPack records read from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class DocumentFolderPackCache
	: LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFolderPack>
{
}
