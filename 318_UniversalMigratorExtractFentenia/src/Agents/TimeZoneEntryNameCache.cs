/*
 * Legacy database cache of time zone entry name rows, loaded by the base.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class TimeZoneEntryNameCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeZoneEntryLexicon>
	{
	}
}
