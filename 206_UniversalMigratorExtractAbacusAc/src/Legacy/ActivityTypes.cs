namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal static class ActivityTypes
{
    /// <summary>
    /// Matching is case-insensitive on input and compares against the upper-case status codes
    /// (NC, NB, FREE, BILL); null and anything unmatched give Unknown.
    /// </summary>
    public static ActivityType Parse( string Input ) =>
        Input?.ToUpperInvariant() switch
        {
            "NC" =>
                ActivityType.NoCharge,
            "NB" =>
                ActivityType.NonBillable,
            "FREE" =>
                ActivityType.Free,
            "BILL" =>
                ActivityType.Bill,
            _ =>
                ActivityType.Unknown,
        };
}
