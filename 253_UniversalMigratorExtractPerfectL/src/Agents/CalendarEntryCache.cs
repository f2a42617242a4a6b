/*
 * Caches CalendarEntry records read from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class CalendarEntryCache
	: LegacyDatabaseDictionary<LegacyDatabase, string, CalendarEntry>
{
}
