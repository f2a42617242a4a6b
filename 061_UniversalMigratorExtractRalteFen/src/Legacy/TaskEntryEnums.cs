/*
 * Turns text codes into task status and priority enum values, comparing without regard to case and
 * falling back to Unknown.
 */
namespace UniversalMigrator.Extract.RalteFen.Legacy;

internal static class TaskEntryStatuses
{
    /// <summary>
    /// The Id is uppercased with the invariant culture, so "completed" or "Active" both match. An
    /// empty or unrecognised string gives Unknown, while a null Id throws.
    /// </summary>
    public static TaskEntryStatus Parse(string Id) =>
        Id.ToUpperInvariant() switch {
                                     "COMPLETED" => TaskEntryStatus.Completed,
                                     "ACTIVE" => TaskEntryStatus.Active,
                                     _ => TaskEntryStatus.Unknown
                                 };

}

internal static class TaskEntryPriorities
{
    public static TaskEntryPriority Parse(string Id) =>
        Id.ToUpperInvariant() switch {
                                     "HIGH" => TaskEntryPriority.High,
                                     "LOW" => TaskEntryPriority.Low,
                                     _ => TaskEntryPriority.Unknown
                                 };

}
