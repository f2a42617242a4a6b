/*
 * Turns each user record from the cache into a user packet frame. GetItemsAsync hands the cache to
 * the agent as its item stream, and ConvertItemAsync maps each record's fields into a packet. It
 * yields one frame when the user include is enabled and none otherwise.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents
{
    class UserAgent : Agent<UserJson, UniversalMigrator.Agents.Include_Any>
    {
        /// <summary />
        public required Include_User Include_User { protected get; init; }
        /// <summary />
        public required UserApiCache Cache { protected get; init; }

        /// <summary />
        protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
        {
            var UserId = GetUserId(Input.Id);

            if (Include_User.IsEnabled(false))
            {
                // Null text fields become empty strings, so a record with no email gets Email =
                // "". The serialized record and its view URL travel with the packet.
                yield return new Frame<UserPacket>
                {
                    Original =
                    {
                        Id = UserId,
                        ReferenceCode = Input.Code ?? "",
                        FirstName = Input.FirstName ?? "",
                        LastName = Input.LastName ?? "",
                        Email = Input.Email ?? "",
                    },
                    Source =
                    {
                        Content = SerializeToString(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();
            }
        }

        /// <summary />
        protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
        {
            // The cache itself is the item stream, and the token is not passed to it.
            return Cache;
        }
    }
}
