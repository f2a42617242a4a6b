/*
 * Maps legacy numeric task status codes 1 to 3 onto TaskEntryStatus.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal static class TaskEntryStatuses
{
    /// <summary>
    /// Null or any unlisted code gives Unknown.
    /// </summary>
    public static TaskEntryStatus Parse(long? Input) =>
        Input switch {
            1 => TaskEntryStatus.NotStarted,
            2 => TaskEntryStatus.Incomplete,
            3 => TaskEntryStatus.Complete,
            _ => TaskEntryStatus.Unknown,
        };
}
