namespace UniversalMigrator.Extract.LorraVex.Legacy;

/// <summary>
/// Status of a task: Open, NotApplicable, or Done
/// </summary>
internal static class TaskEntryStatuses
{
    /// <summary>
    /// Matching ignores case. Null, or any text other than the three listed, gives Unknown.
    /// </summary>
    public static TaskEntryStatus Parse(String? Input)
    {
        return Input?.ToUpperInvariant() switch
        {
            "OPEN" => TaskEntryStatus.Open,
            "N/A" => TaskEntryStatus.NotApplicable,
            "DONE" => TaskEntryStatus.Done,
            _ => TaskEntryStatus.Unknown
        };
    }
}
