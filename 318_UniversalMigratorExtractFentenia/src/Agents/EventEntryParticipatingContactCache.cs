/*
 * Legacy database cache of event entry participating contact rows, loaded by the base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class EventEntryParticipatingContactCache : LegacyDatabaseDictionary<LegacyDatabase,long, EventEntryParticipatingContact>
	{
	}
}
