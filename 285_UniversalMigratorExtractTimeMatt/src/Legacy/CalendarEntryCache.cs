namespace UniversalMigrator.Extract.TimeMatters.Legacy;


/// <summary>
/// Calendar entries from the legacy database, keyed by string id.
/// </summary>
internal class CalendarEntryCache : LegacyDatabaseDictionary<LegacyDatabase, string, CalendarEntry>
{

}
