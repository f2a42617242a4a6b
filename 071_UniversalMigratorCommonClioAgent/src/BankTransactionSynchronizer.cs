/*
 * Synchronizes bank transactions through the shared EndpointSynchronizer flow, with the
 * BankTransactions endpoint as the only part specific to this type.
 */
using CYNOVIA.Clio.Authentication;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using Framework;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Clio.Agents
{
    public class BankTransactionSynchronizer : EndpointSynchronizer<long, BankTransactionJson, BankTransactionStorage>
    {
        public BankTransactionSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger) : base(ApiClientResults, Logger)
        {

        }

        protected override Task InitializeAsync()
        {
            // A null client or endpoint makes the base call do nothing.
            return InitializeAsync(x => x.BankTransactions);
        }
    }
}
