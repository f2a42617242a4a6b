/*
 * Maps each cached user list entry to one user packet, streaming the entries from the injected
 * cache and converting them one at a time.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using System.Threading;
using System.Runtime.CompilerServices;
using UM = UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Common.MerusCase.Caching;

namespace UniversalMigrator.Extract.MerusCase.Agents
{
    internal class UserAgent : Agent<UserListJson, Include_User>
    {
        public required UserListApiCache Cache { protected get; init; }

        /// <summary>
        /// Is_Active equal to 1 marks the user Active, while 0 or any other value gives Inactive.
        /// Null initials, names, user name and email become empty strings, and the numeric Id is
        /// formatted as text.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(UserListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
        {
            Frame<UserPacket> packet = new()
            {
                Original =
                {
                    Status = Input.Is_Active == 1 ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = $"{Input.Id}",
                    ReferenceCode = Input.Initials ?? string.Empty,
                    FirstName = Input.First_Name ?? string.Empty,
                    LastName = Input.Last_Name ?? string.Empty,
                    UserName = Input.UserName ?? string.Empty,
                    Email = Input.Email ?? string.Empty,
                },
                Source =
                {
                    Content = Input.Serialize(),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return packet.Create();
        }

        /// <summary>
        /// The cache object itself is the sequence of users that the agent enumerates.
        /// </summary>
        protected override IAsyncEnumerable<UserListJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
