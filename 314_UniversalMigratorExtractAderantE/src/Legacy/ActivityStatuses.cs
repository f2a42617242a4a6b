
/*
 * Maps a status text from the legacy source to an ActivityStatus value, matching without regard to
 * case.
 */
namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal static class ActivityStatuses
{
    // -----------------------------------------------------------------------------------------------------------------
    #region Parse
    public static ActivityStatus Parse(string Input)
    {
        // Null input stays null through ?. and falls to the discard arm, as does any unlisted
        // text, so both give Unknown; "pre_billed" upper-cases to PRE_BILLED and maps to
        // PreBilled.
        return Input?.ToUpperInvariant() switch
        {
            @"BILLED" => ActivityStatus.Billed,
            @"PRE_BILLED" => ActivityStatus.PreBilled,
            @"REVIEWED" => ActivityStatus.Reviewed,
            @"NOT_REVIEWED" => ActivityStatus.NotReviewed,
            @"DELETED" => ActivityStatus.Deleted,
            _ => ActivityStatus.Unknown
        };
    }
    #endregion
}
