/*
 * Maps a stored numeric task status code to TaskEntryStatus, with 0 through 4 giving NotStarted,
 * InProgress, Complete, Deferred and WaitingOnSomeone in that order; null or any other value, such
 * as 5 or -1, gives Unknown.
 */
namespace UniversalMigrator.Extract.ValmeRa.Legacy;

static class TaskEntryStatuses
{
    public static TaskEntryStatus Parse(long? Input) =>
        Input switch
        {
            0 => TaskEntryStatus.NotStarted,
            1 => TaskEntryStatus.InProgress,
            2 => TaskEntryStatus.Complete,
            3 => TaskEntryStatus.Deferred,
            4 => TaskEntryStatus.WaitingOnSomeone,
            _ => TaskEntryStatus.Unknown,
        };
}
