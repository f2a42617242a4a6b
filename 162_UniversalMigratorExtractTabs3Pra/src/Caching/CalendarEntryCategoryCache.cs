/*
 * Declares the calendar-entry-category store as a LegacyDatabaseDictionary over LegacyDatabase
 * with long keys. It adds no members of its own.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class CalendarEntryCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, CalendarEntryCategory>
    {
    }
}
