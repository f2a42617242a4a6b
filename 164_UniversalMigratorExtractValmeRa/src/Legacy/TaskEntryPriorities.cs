/*
 * Maps a stored numeric task priority code to TaskEntryPriority: 0 is Low, 1 is Normal and 2 is
 * High; null or any other value gives Unknown.
 */
namespace UniversalMigrator.Extract.ValmeRa.Legacy;

static class TaskEntryPriorities
{
    public static TaskEntryPriority Parse(long? Input) =>
        Input switch
        {
            0 => TaskEntryPriority.Low,
            1 => TaskEntryPriority.Normal,
            2 => TaskEntryPriority.High,
            _ => TaskEntryPriority.Unknown,
        };
}
