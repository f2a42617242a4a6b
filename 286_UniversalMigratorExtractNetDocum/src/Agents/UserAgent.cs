/*
 * Turns user records from the API cache into user packets for extraction. GetItemsAsync returns
 * the cache itself as the item stream. ConvertItemAsync maps one record into at most one packet,
 * and yields nothing when the user include option is off.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.UserPacketKind;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User
    {
        protected get;
        init;
    }
    
    public required UserApiCache Cache { protected get; init; }

    /// <summary>
    /// The cache is returned as is, with no filtering or paging at this level.
    /// </summary>
    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext,
        AgentContext AgentContext)
    {
        // A missing Guid becomes Const.Empty rather than null, so the packet Id is never null.
        var Id = Input.Guid ?? Const.Empty;
        
        if (Include_User.IsEnabled())
        {
            // Inactivated users get Locked status instead of Queued. The username fills both
            // ReferenceCode and UserName. The whole input record is serialized into
            // Source.Content.
            var User = new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.InactivateUser ? PacketStatus.Locked : PacketStatus.Queued,
                    Id = Id,
                    Kind = Input.IsInternal ? UserPacketKind.Internal : External,
                    ReferenceCode = Input.Username ?? Const.Empty,
                    FirstName = Input.FirstName ?? Const.Empty,
                    MiddleName = Input.MiddleName ?? Const.Empty,
                    LastName = Input.LastName ?? Const.Empty,
                    UserName = Input.Username ?? Const.Empty,
                    Email = Input.Email ?? Const.Empty,
                    Phone = Input.Phone ?? Const.Empty,
                },
                Source =
                {
                    Content = Serialize(Input),
                },
            };
            // Create builds the object from the frame, and it is the only item yielded for this
            // user.
            yield return User.Create();   
        }
    }
}
