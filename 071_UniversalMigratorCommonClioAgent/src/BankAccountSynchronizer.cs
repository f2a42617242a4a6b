/*
 * Synchronizes bank accounts: picks the BankAccounts endpoint of the default client and lets
 * EndpointSynchronizer store it and run an add-and-update synchronization against it.
 */
using CYNOVIA.Clio.Authentication;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using Framework;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class BankAccountSynchronizer : EndpointSynchronizer<long, BankAccountJson, BankAccountStorage>
    {
        public BankAccountSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger) : base(ApiClientResults, Logger)
        {

        }

        protected override Task InitializeAsync()
        {
            return InitializeAsync(x => x.BankAccounts);
        }
    }
}
