namespace UniversalMigrator.Extract.Fentenia.Legacy;

/// <summary>
/// Unknown is zero, so the default value is neither calendar nor task.
/// </summary>
enum EventEntryType
{
    Unknown,
    CalendarEntry,
    TaskEntry
}
