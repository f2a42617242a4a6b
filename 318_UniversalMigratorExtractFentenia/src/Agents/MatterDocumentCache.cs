/*
 * Legacy database cache of matter document rows, loaded by the base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class MatterDocumentCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterDocument>
	{
	}
}
