/*
 * Reads YesNoMaybe records from the Cache query and turns each one into a custom-object-instance
 * frame. An item produces output only when the Include_CustomObjectInstance switch is enabled;
 * otherwise it yields nothing.
 */
using UniversalMigrator;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents
{
    internal class YesNoMaybeAgent : Agent<YesNoMaybeJson, Include_Any>
    {
        public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
        /// <summary>
        /// GetItemsAsync returns this query directly as the item sequence, so it must itself be an
        /// async sequence of YesNoMaybeJson.
        /// </summary>
        public required YesNoMaybeApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(YesNoMaybeJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
        {
            // The derived id goes into Original, while Source keeps the whole serialized input and
            // its view link.
            string Id = GetYesNoMaybeId(Input.Id);

            if (Include_CustomObjectInstance.IsEnabled(false))
            {
                Frame<CustomObjectInstancePacket> Json =
                    new Frame<CustomObjectInstancePacket>()
                    {
                        Original =
                        {
                            Id = Id
                        },

                        Source =
                        {
                            Content = Serialize(Input),
                            View_Url = GetViewUrl(Input)
                        }
                    }
                    .WithMeta(Input)
                    .Create();

                // Each input yields at most this one frame.
                yield return Json;
            }
        }

        protected override IAsyncEnumerable<YesNoMaybeJson> GetItemsAsync(CancellationToken Token)
        {
            // Items are produced only as the caller enumerates the query.
            return Cache;
        }
    }
}
