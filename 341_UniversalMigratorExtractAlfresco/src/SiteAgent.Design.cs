/*
 * Turns each site supplied by the injected SiteApiCache into at most one MatterPacket frame.
 * GetItemsAsync hands back the cache itself as the item stream, and ConvertItemAsync maps one site
 * to a matter when Include_Matter is enabled.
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
    internal class SiteAgent : Agent<SiteJson, Include_Any>
    {
        public required Include_Matter Include_Matter { protected get; init; }

        public required SiteApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(SiteJson Input, QueryExtractorInputContext? InputContext, AgentContext Context)
        {
            string MatterId = GetSiteId(Input.Id);

            // When matter output is disabled the iterator ends without yielding, so the site
            // produces no packets.
            if (Include_Matter.IsEnabled())
            {
                // A null site Id or Title becomes an empty string. The title fills both Subject
                // and Description, and the raw Id is kept as ReferenceCode next to the derived
                // matter key.
                Frame<MatterPacket> TagPacket = new Frame<MatterPacket>()
                {
                    Original =
                    {
                        Id = MatterId,
                        ReferenceCode = Input.Id ?? string.Empty,
                        Subject = Input.Title ?? string.Empty,
                        Description = Input.Title ?? string.Empty
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input)
                    }
                }.Create();

                yield return TagPacket;
            }
        }

        protected override IAsyncEnumerable<SiteJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
