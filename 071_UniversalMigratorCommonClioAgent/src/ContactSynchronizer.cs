/*
 * Synchronizes contacts through the shared EndpointSynchronizer flow using the Contacts endpoint;
 * ContactApiCache names this type as its synchronizer.
 */
using CYNOVIA.Clio.Authentication;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using Framework;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class ContactSynchronizer : EndpointSynchronizer<long, ContactJson, ContactStorage>
    {
        public ContactSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger) : base(ApiClientResults, Logger)
        {

        }

        protected override Task InitializeAsync()
        {
            // Uses the overload without search parameters, so a full add-and-update
            // synchronization runs.
            return InitializeAsync(x => x.Contacts);
        }
    }
}
