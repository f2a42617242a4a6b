/*
 * Maps each Lawcus user record from the cache to a user packet frame, carrying the mapped fields
 * plus the serialized record as source content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawcus.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{

    public required Include_User Include_User { protected get; init; }
    public required UserApiCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
    {
        // When this include check fails nothing is emitted, so each input yields zero or one
        // frame.
        if (Include_User.IsEnabled(false))
        {
            // An inactive user is still emitted, but with Removed status; any other user gets
            // Active.
            var Frame = new Frame<UserPacket> {
                Original = {
                    Status = Input.Is_Inactive ? PacketStatus.Removed : PacketStatus.Active,
                    Id = $"{Input.Id}",

                    FirstName = Input.First_Name.Coalesce(),
                    LastName = Input.Last_Name.Coalesce(),
                    Email = Input.Email.Coalesce(),
                    Phone = Input.Phone.Coalesce(),
                    TimeZone = Input.Timezone_Name.Coalesce(),
                },
                Source = {
                    Content = Serialize(Input)
                }
            }.Create();
            yield return Frame;
        }
    }
    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        // Items come straight from the injected cache, enumerated as an async sequence.
        return Cache;
    }

}
