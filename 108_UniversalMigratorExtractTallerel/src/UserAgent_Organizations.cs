/*
 * Emits user packets for users reached only through organization membership. GetItemsAsync
 * collects the members of every cached organization. ConvertItemAsync then skips any user whose id
 * is already in the user cache, so only users known solely through organizations are converted
 * here. Each remaining user becomes one frame holding its mapped fields, its serialized JSON and
 * its view URL.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
// ReSharper disable UnusedParameter.Local


namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class UserAgent_Organizations : Agent<UserJson, Include_User>
{
    /// <summary>
    /// Source of the items: every organization in ById is walked and its Members read.
    /// </summary>
    public required OrganizationApiCache Organizations { protected get; init; }
    
    public required UserApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // A user already held in the user cache yields no packet from this agent.
        if (Cache.ById.TryGetValue(Input.Id, out _))
            yield break;
        
        Frame<UserPacket> In =
            new()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Approved : PacketStatus.Missing,
                    Id = $"{Input.Id}",
                    ReferenceCode = Input.UserName ?? null!,
                    FullName = Input.FullName ?? null!,
                    FirstName = Input.FirstName ?? null!,
                    LastName = Input.LastName ?? null!,
                    UserName = Input.UserName ?? null!,
                    Email = Input.Email ?? null!,
                    Created = 
                    {
                        At = Input.CreatedAt
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

        Frame<UserPacket> Out = In.Create();
        yield return Out!;
    }

    protected override async IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        // Keyed by user id, so a person who belongs to several organizations is yielded once; a
        // later membership overwrites an earlier entry with the same id.
        var Users = new Dictionary<long, UserJson>();

        foreach (var Org in Organizations.ById.Values)
        {
            // EmptyIfNull lets an organization whose Members is null count as having no members.
            foreach (var OrgMember in Org.Members.EmptyIfNull())
            {
                var User = OrgMember.User;
                Users[User.Id] = User;
            }
        }
        
        var Values = Users.Values;

        foreach (UserJson In in Values)
        {
            yield return In;
        }
    }
}
