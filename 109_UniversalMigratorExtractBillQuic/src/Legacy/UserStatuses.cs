/*
 * Maps a legacy status code to UserStatus, ignoring case: only "A" gives Active, and every other
 * value gives Unknown.
 */
namespace UniversalMigrator.Extract.BillQuick.Legacy;

internal static class UserStatuses
{
    public static UserStatus TryParse(string Status)
    {
        return Status.ToUpperInvariant() switch
        {
            "A" => UserStatus.Active,
            _ => UserStatus.Unknown,
        };
    }
}
