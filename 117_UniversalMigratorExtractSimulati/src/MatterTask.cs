/*
 * Models a to-do item on a matter; it counts as complete once someone is recorded as completing
 * it, and its completion date comes from the linked work event.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// A to-do item attached to a <see cref="Matter"/>.
/// </summary>
public class MatterTask
{
    public required Matter Matter { get; init; }
    public required TextVariant2 Wording { get; init; }
    public required string Name { get; init; }
    public required Staff AssignedTo { get; init; }
    public required DateTime CreatedOn { get; init; }

    public CalendarEvent? Work { get; init; }

    /// <summary>
    /// This is the only settable property, so assigning it is what marks the task complete.
    /// </summary>
    public Staff? CompletedBy { get; set; }

    public bool IsCompleted => CompletedBy != null;
    /// <summary>
    /// Uses the TillDate of the work event and falls back to CreatedOn when no work event is
    /// linked; null while the task is open.
    /// </summary>
    public DateTime? CompletedOn => IsCompleted
        ? Work?.TillDate ?? CreatedOn
        : null;
}
