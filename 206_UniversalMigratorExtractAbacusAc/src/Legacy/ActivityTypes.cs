namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

internal static class ActivityTypes
{
    /// <summary>
    /// Matching is case-insensitive on input but compares against the enum member names as written,
    /// so a mixed-case name only matches if its upper-cased form equals that name; null and
    /// anything unmatched give Unknown.
    /// </summary>
    public static ActivityType Parse( string Input ) =>
        Input?.ToUpperInvariant() switch
        {
            nameof( ActivityType.NoCharge ) =>
                ActivityType.NoCharge,
            nameof( ActivityType.NonBillable ) =>
                ActivityType.NonBillable,
            nameof( ActivityType.Free ) =>
                ActivityType.Free,
            nameof( ActivityType.Bill ) =>
                ActivityType.Bill,
            _ =>
                ActivityType.Unknown,
        };
}
