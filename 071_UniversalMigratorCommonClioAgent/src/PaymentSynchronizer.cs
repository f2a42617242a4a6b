/*
 * Loads payments by passing the base EndpointSynchronizer a selector for the Payments endpoint,
 * with long keys and no request filters.
 */
using System.Threading.Tasks;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Json.Requests;
using CYNOVIA.Clio.Entities.Storage;

namespace UniversalMigrator.Common.Clio.Agents;

public class PaymentSynchronizer(ApiClientInfoResults ApiClientResults, ILogger Logger)
    : EndpointSynchronizer<long, PaymentJson, PaymentStorage>(ApiClientResults, Logger)
{
    protected override Task InitializeAsync()
        => InitializeAsync(x => x.Payments);
}
