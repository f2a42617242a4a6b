/*
 * Dictionary of CalendarEntryCategory keyed by long over LegacyDatabase; it adds no members.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class CalendarCategoryCache
        : LegacyDatabaseDictionary<LegacyDatabase, long, CalendarEntryCategory>
    {
    }
}
