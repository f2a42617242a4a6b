/*
 * Maps each site-membership item from the injected SitePersonApiQuery into a
 * MatterParticipatingEntityPacket that links a user to a matter. The packet is yielded only when
 * Include_MatterParticipatingUser is enabled. GetItemsAsync returns the query object itself as the
 * item stream, and ConvertItemAsync handles one membership at a time.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Caching;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents
{
    internal class SitePersonAgent : Agent<SitePersonJson, Include_Any>
    {
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        public required SitePersonApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(SitePersonJson Input, QueryExtractorInputContext? InputContext, AgentContext Context)
        {
            // The matter key comes from the membership's SiteId through the same GetSiteId helper
            // that SiteAgent applies to a site's own Id.
            string MatterId = GetSiteId(Input.SiteId);
            string UserId = GetPersonId(Input.Id);

            if (Include_MatterParticipatingUser.IsEnabled())
            {
                // The packet Id aggregates the matter and user keys, giving one identity per
                // site-person pair. The participant is typed by the UserPacket table name, and a
                // null role becomes an empty string.
                Frame<MatterParticipatingEntityPacket> MatterParticipatingUserPacket = new Frame<MatterParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId([MatterId, UserId]),
                        Matter = { Id = MatterId },
                        Participant =
                        {
                            Type = UniversalMigrator.Storage.MigrationDbContextTables.UserPacket,
                            Id = UserId,
                            Role = Input.Role ?? string.Empty
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                }.Create();

                yield return MatterParticipatingUserPacket;
            }
        }

        protected override IAsyncEnumerable<SitePersonJson> GetItemsAsync(CancellationToken Token)
        {
            // Although the property is named Cache, it holds the SitePersonApiQuery instance,
            // which is returned as is.
            return Cache;
        }
    }
}
