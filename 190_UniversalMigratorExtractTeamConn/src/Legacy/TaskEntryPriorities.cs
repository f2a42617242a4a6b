/*
 * Maps legacy numeric task priority codes, from 1 as highest to 5 as lowest, onto
 * TaskEntryPriority.
 */
namespace UniversalMigrator.Extract.TeamConnect.Legacy;

internal static class TaskEntryPriorities
{
    /// <summary>
    /// Null or any other code yields Unknown.
    /// </summary>
    public static TaskEntryPriority Parse(long? Input) =>
        Input switch {
            1 => TaskEntryPriority.VeryHigh,
            2 => TaskEntryPriority.High,
            3 => TaskEntryPriority.Normal,
            4 => TaskEntryPriority.Low,
            5 => TaskEntryPriority.VeryLow,
            _ => TaskEntryPriority.Unknown,
        };
}
