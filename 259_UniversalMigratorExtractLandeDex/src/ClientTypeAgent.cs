/*
 * Turns each client type record from the cached client-type API query into a contact category
 * packet. GetItemsAsync supplies the cache as input. ConvertItemAsync yields one frame per record
 * when the contact category option is enabled and none otherwise.
 */
using Framework.Extensions;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LandeDex;
using UniversalMigrator.Storage;
using IO = System.IO;

namespace UniversalMigrator.Extract.LandeDex.Agents
{
    internal class ClientTypeAgent : Agent<ClientTypeJson, Include_Any>
    {
        public required Include_ContactCategory Include_ContactCategory { protected get; init; }
        public required Common.LandeDex.Caching.ClientTypeApiQuery Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientTypeJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
        {
            // The category id comes from the client type's own Id, so contacts that refer to a
            // client type can map to this category.
            var ClientTypeId = GetClientTypeId(Input.Id);

            if (Include_ContactCategory.IsEnabled())
            {
                // A null ClientTypeName becomes an empty Subject, and the raw input is serialized
                // alongside it.
                var ClientContactCategoryFrame = new Storage.Frame<Storage.ContactCategoryPacket>
                {
                    Original =
                    {
                        Id = ClientTypeId,
                        Subject = Input.ClientTypeName ?? string.Empty
                    },

                    Source = { Content = Serialize(Input) }
                }.Create();

                yield return ClientContactCategoryFrame;
            }
        }

        /// <summary>
        /// Items come straight from the cache query, and Token is not used.
        /// </summary>
        protected override IAsyncEnumerable<ClientTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
    }
}
