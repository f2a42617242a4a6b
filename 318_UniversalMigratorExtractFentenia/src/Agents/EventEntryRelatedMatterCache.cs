/*
 * Legacy database cache of event entry related matter rows, loaded by the base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class EventEntryRelatedMatterCache : LegacyDatabaseDictionary<LegacyDatabase,long, EventEntryRelatedMatter>
	{
	}
}
