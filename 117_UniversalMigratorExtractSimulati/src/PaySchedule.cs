/*
 * Lists three pay schedules with explicit values, making EveryTwoWeeksOnFriday the zero default.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

public enum PaySchedule
{
    EveryTwoWeeksOnFriday = 0,
    EveryTwoWeeksOnMonday = 1,
    TwiceAMonth = 2,
}
