/*
 * Prepares the cached API client by loading the destination matter directly from the web during
 * initialization; when no matter id resolves, it makes no call.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors
{
    internal class FastMatterSynchronizer : ApiClientSynchronizer
    {
        public required MatterIdResolver MatterId { protected get; init; }

        protected override async Task InitializeAsync(CYNOVIA.Clio.Caching.CachedApiClient ApiClient)
        {
            if (MatterId.Value is long Id)
            {
                var Task0 = await ApiClient.Matters.GetItem.FromWeb.WithId(Id).InvokeAsync().DefaultAwait();
            }
        }
    }
}
