/*
 * Synchronizes activity descriptions by handing the ActivityDescriptions endpoint of the default
 * API client to EndpointSynchronizer, which stores it in Endpoint and runs an add-and-update
 * synchronization.
 */
using CYNOVIA.Clio.Authentication;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using Framework;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class ActivityDescriptionSynchronizer : EndpointSynchronizer<long, ActivityDescriptionJson, ActivityDescriptionStorage>
    {
        public ActivityDescriptionSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger) : base(ApiClientResults, Logger)
        {

        }

        protected override Task InitializeAsync()
        {
            // A null client or endpoint makes the base call do nothing.
            return InitializeAsync(x => x.ActivityDescriptions);
        }
    }
}
