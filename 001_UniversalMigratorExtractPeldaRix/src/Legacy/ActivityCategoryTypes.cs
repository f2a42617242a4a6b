/*
 * Maps a category type code to ActivityCategoryType, ignoring case; a null code, an unknown code
 * or a padded one such as " TASK" gives Unknown.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class ActivityCategoryTypes
{
    public static ActivityCategoryType Parse( string? Input )
    {
        ActivityCategoryType Result = Input?.ToUpperInvariant() switch
        {
            "ACTIVITY" => ActivityCategoryType.Activity,
            "TASK" => ActivityCategoryType.Task,
            "TIME" => ActivityCategoryType.Time,
            _ => ActivityCategoryType.Unknown,
        };

        return Result;
    }
}
