/*
 * Produces one TagPacket frame per tag item from the injected TagApiCache, which GetItemsAsync
 * returns directly as the item stream. ConvertItemAsync yields nothing when Include_Tag is
 * disabled.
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
    internal class TagAgent : Agent<TagJson, Include_Any>
    {
        public required Include_Tag Include_Tag { protected get; init; }

        public required TagApiCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext? InputContext, AgentContext Context)
        {
            // The tag key is computed before the include check, so it runs even for tags that end
            // up skipped.
            string TagId = GetTagId(Input.Id);

            if (Include_Tag.IsEnabled())
            {
                // Only Id and Subject are set on the tag, and null tag text becomes an empty
                // string. The serialized input and its view URL record where the tag came from.
                Frame<TagPacket> TagPacket = new Frame<TagPacket>()
                {
                    Original =
                    {
                        Id = TagId,
                        Subject = Input.Tag ?? string.Empty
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

        protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token)
        {
            return Cache;
        }
    }
}
