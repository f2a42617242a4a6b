/*
 * Lists matter states with explicit values zero through five, so the stored numbers stay fixed if
 * members are reordered.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum MatterStatus
{
    Intake = 0,
    Open = 1,
    Stopped = 2,
    Declined = 3,
    Closed = 4,
    Withdrawn = 5,
}
