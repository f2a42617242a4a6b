/*
 * Maps numeric matter status codes 0 to 3 to MatterStatus values; null or any other code gives
 * Unknown.
 */
namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class MatterStatuses
{
    public static MatterStatus Parse(long? Input) => Input switch
    {
        0 => MatterStatus.InProgress,
        1 => MatterStatus.OnHold,
        2 => MatterStatus.Completed,
        3 => MatterStatus.NotProceeding,

        _ => MatterStatus.Unknown
    };
}
