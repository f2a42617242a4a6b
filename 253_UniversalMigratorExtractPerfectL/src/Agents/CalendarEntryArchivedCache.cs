/*
 * Caches archived calendar entries read from the legacy database, keyed by string.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;

namespace UniversalMigrator.Extract.PerfectLaw.Agents;

class CalendarEntryArchivedCache
	: LegacyDatabaseDictionary<LegacyDatabase, string, CalendarEntryArchived>
{
}
