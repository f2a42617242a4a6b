/*
 * Maps a stored numeric task entry kind to TaskEntryType: 0 is CalendarEntry, 1 is Task and 2 is
 * Limitation; null or any other value falls to Unknown.
 */
namespace UniversalMigrator.Extract.ValmeRa.Legacy;

static class TaskEntryTypes
{
    public static TaskEntryType Parse(long? Input) =>
        Input switch
        {
            0 => TaskEntryType.CalendarEntry,
            1 => TaskEntryType.Task,
            2 => TaskEntryType.Limitation,
            _ => TaskEntryType.Unknown,
        };
}
