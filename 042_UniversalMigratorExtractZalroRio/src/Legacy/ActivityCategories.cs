/*
 * Maps a category name to an ActivityCategory value, ignoring letter case.
 */
namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal static class ActivityCategories
{
    /// <summary>
    /// Invariant upper-casing makes "fee" and "Fee" both give Fee; other text gives Unknown.
    /// </summary>
    public static ActivityCategory Parse(String Input)
        => Input.ToUpperInvariant() switch
        {
            "FEE" => ActivityCategory.Fee,
            "COST" => ActivityCategory.Cost,
            "SCHEDULED" => ActivityCategory.Scheduled,
            "INTERNAL" => ActivityCategory.Internal,
            "OUTLAY" => ActivityCategory.Outlay,
            _ => ActivityCategory.Unknown,
        };
}
