/*
 * Caches trust ledger lookups per matter through EndpointCache's AcquireAsync. The key list holds
 * a single entry, the result of IdCacheKeys for the matter id.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class TrustLedgerEndpointCache(ITrustLedgerEndpoint Base)
    : EndpointCache<ITrustLedgerEndpoint>(Base), ITrustLedgerEndpoint
{
    public Task<TrustResponseJson> GetAsync(string MatterId, CancellationToken Token = default)
    {
        var cache_id = new List<string> { };
        cache_id.Add(IdCacheKeys(MatterId));
        // The token is passed only to the wrapped call inside the lambda, not into the key.
        return AcquireAsync(cache_id, () => Base.GetAsync(MatterId, Token));
    }
}
