using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// Legacy time zone entries from the legacy database, keyed by long.
/// </summary>
internal class TimeZoneEntryCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, TimeZoneEntry>
{ }
