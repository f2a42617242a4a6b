/*
 * Holds DocumentFile records from LegacyDatabase, keyed by long, and adds nothing to its base
 * dictionary.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents;

internal class DocumentFileCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFile>
{
	public DocumentFileCache()
	{
	}
}
