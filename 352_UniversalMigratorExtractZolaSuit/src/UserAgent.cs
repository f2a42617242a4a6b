/*
 * Maps each user detail from the cache to one user frame. The frame holds trimmed names, an Alive
 * or Inactive status and the raw JSON as source content.
 */
using UniversalMigrator.Common.ZolaSuite.Agents;
namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class UserAgent : Agent<UserJson, Include_User>
{
    public required UserDetailApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, AgentContext InputContext)
    {
        string Id = $"{Input.UserId}";
        // A null name falls back to NA before Trim, so Trim never runs on null.
        string FirstName = (Input.UserFirstName ?? NA).Trim();
        string LastName = (Input.UserLastName ?? NA).Trim();
        // Only UserActiveType.Active maps to Alive and any other status id becomes Inactive. The
        // SMS number fills Phone.
        yield return new Frame<UserPacket>
        {
            Original =
            {
                Status = Input.UserActiveStatusId == UserActiveType.Active ?
                    PacketStatus.Alive : PacketStatus.Inactive,
                Id = Id,
                FirstName = FirstName,
                LastName = LastName,
                Email = Input.UserEmailAddress ?? NA,
                Phone = Input.UserSmsNumber ?? NA,
                Title = Input.UserTitle ?? NA,
            },
            Source =
            {
                Content = Serialize(Input),
                View_Url = GetViewUrl(Input),
            },
        }.Create();
    }

    /// <summary>
    /// The cache itself is the stream of users to convert.
    /// </summary>
    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) => Cache;
}
