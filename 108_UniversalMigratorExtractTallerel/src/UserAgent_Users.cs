/*
 * Converts every user held in the user cache into a user packet, but only while user inclusion is
 * enabled. Its include type is Include_Any, and the Include_User switch is checked for each item
 * inside the conversion. GetItemsAsync hands the cache back as the item stream. ConvertItemAsync
 * builds one frame per user from its fields, its serialized JSON and its view URL.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
// ReSharper disable UnusedParameter.Local


namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class UserAgent_Users : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    
    public required UserApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // When Include_User is disabled, every cached user is still enumerated but yields nothing,
        // so no user packets are emitted.
        if (!Include_User.IsEnabled())
        {
            yield break;
        }
        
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
                        At = Input.CreatedAt.OldIsNull()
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

    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache itself serves as the asynchronous sequence of users, with no filtering or
        // deduplication applied here.
        return Cache;
    }
}
