/*
 * Maps each user row to a user packet when the user include flag is enabled. The rows to convert
 * are enumerated from the injected user cache. Active users become active packets, and every other
 * user becomes archived.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    public required UserCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        var item_id = $"{Input.Id}";

        if (Include_User.IsEnabled())
        {
            var result = new Frame<UserPacket>();

            result.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived;

            result.Original.Id = item_id;

            // The user's initials serve as the packet's reference code.
            result.Original.ReferenceCode = Input.Initials;

            result.Original.FullName = UserPacket.JoinName(Input.FirstName, Input.MiddleName, Input.LastName);

            result.Original.FirstName = Input.FirstName;
            result.Original.MiddleName = Input.MiddleName;
            result.Original.LastName = Input.LastName;

            // The email address fills both the login name and the email field.
            result.Original.UserName = Input.Email;
            result.Original.Email = Input.Email;

            result.Original.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(await TargetTimeZone);
            result.Original.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(await TargetTimeZone);

            yield return result.Create();
        }
    }

    /// <summary>
    /// Returns the cache itself as the async sequence of users, so conversion runs over whatever
    /// the cache holds.
    /// </summary>
    protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
