/*
 * Turns one user JSON object into one UserStorage row, keeping the raw JSON and copying name,
 * email, role, sign-in count and picture URL. It also stores the ids of the current firm and the
 * inviter. Purge yields the purge action for the user table only.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class UserParser : StorageParser<UserJson>
{
    public override IEnumerable<Action<StorageContext, ImmutableArray<string>?>> Purge()
    {
        yield return StoragePurger.Purge<UserStorage>;
    }

    public override IEnumerable<StorageBase> Parse(UserJson Input)
    {
        yield return new UserStorage
        {
            JSON = Input,

            Id = Input.Id,
            Type = Input.Type,
            Created_At = Input.Attributes?.Created_At,
            Updated_At = Input.Attributes?.Updated_At,
            Name = Input.Attributes?.Name,
            Email = Input.Attributes?.Email,
            Role = Input.Attributes?.Role,
            Sign_In_Count = Input.Attributes?.Sign_In_Count,
            Profile_Pic_Url = Input.Attributes?.Profile_Pic_Url,
            Current_Firm_Id = Input.Relationships?.Current_Firm?.Data?.Id,
            Invited_By_Id = Input.Relationships?.Invited_By?.Data?.Id
        };
    }
}
