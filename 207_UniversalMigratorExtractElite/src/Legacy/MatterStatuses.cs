/*
 * MatterStatuses.Parse maps a legacy matter-status code, ignoring case, to a MatterStatus value,
 * and returns Unknown for null or unmatched input.
 */
namespace UniversalMigrator.Extract.Elite.Legacy;

internal static class MatterStatuses
{
    /// <summary>
    /// The arms are tested top to bottom, so the first constant equal to the uppercased input
    /// decides the result.
    /// </summary>
    public static MatterStatus Parse(string? Input)
        => Input?.ToUpperInvariant() switch
        {
            string value when value == a.bm.aag() => MatterStatus.Open,
            string value when value == a.bm.aah() => MatterStatus.OpenForTime,
            string value when value == a.bm.aai() => MatterStatus.OpenForCosts,
            string value when value == a.bm.aak() => MatterStatus.InProgress,
            string value when value == a.bm.aal() => MatterStatus.Pending,
            string value when value == a.bm.aam() => MatterStatus.Closed,
            string value when value == a.bm.aan() => MatterStatus.Declined,
            string value when value == a.bm.aao() => MatterStatus.Miscellaneous,
            string value when value == a.bm.aaj() => MatterStatus.Inactive,
            _ => MatterStatus.Unknown,
        };
}
