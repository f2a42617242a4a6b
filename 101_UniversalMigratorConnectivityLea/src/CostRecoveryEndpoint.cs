/*
 * Fetches the cost recovery entries of one matter from the accounting service and returns them
 * together with the matter id in a single response object.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CostRecoveryEndpoint : Endpoint, ICostRecoveryEndpoint
{
    public async Task<CostRecoveryResponseJson> GetAsync(string MatterId, CancellationToken Token = default(CancellationToken))
    {
        string RequestUri = AccountingUri("Matters(" + MatterId + ")/CostRecovery");
        var Result = await GetJsonAsync<ImmutableArray<CostRecoveryJson>?>(RequestUri, Token);
        // A null result from the request stays a null list rather than becoming an empty one.
        return new CostRecoveryResponseJson { MatterId = MatterId, CostRecoveryList = Result };
    }
}
