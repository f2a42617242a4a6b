/*
 * Maps users into user packet frames, taking names and status from each user record and work
 * email, fax and phone from the contact it links to. GetItemsAsync supplies users from the user
 * cache, and ConvertItemAsync builds at most one frame per user.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required UserApiCache            Cache    { protected get; init; }
    public required ContactApiCache         Contacts { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, AgentContext InputContext)
    {
        // With the user include off, nothing is yielded, so the user gets no frame.
        if (Include_User.IsEnabled())
        {
            // A null contact leaves Email, Fax and Phone as empty strings instead of failing.
            ContactJson?   Contact     = Contacts.ById.TryGetValue(Input.ContactId);
            
            yield return new Frame<UserPacket>()
            {
                Source =
                {
                    Content     = Serialize(Input),
                    View_Url    = GetViewUrl(Input)
                },
                
                Original =
                {
                    Status      = Input.IsInactive ? PacketStatus.Archived : PacketStatus.Active,
                    Id          = $"{Input.Id}",
                    
                    FirstName   = Input.FirstName  ?? string.Empty,
                    MiddleName  = Input.MiddleName ?? string.Empty,
                    LastName    = Input.LastName   ?? string.Empty,
                    Email       = Contact?.WorkEmail ??  string.Empty,
                    Fax         = Contact?.WorkFax   ??  string.Empty,
                    Phone       = Contact?.WorkPhone ??  string.Empty
                }
                
            }.Create();
        }
    }

    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        // The user cache is returned as the item stream itself, with no filtering here.
        return Cache;
    }
}
