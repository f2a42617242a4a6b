/*
 * Fronts IRateClassAssignedToContactEndpoint with EndpointCache. Each GetAsync call builds a
 * one-entry key list from the rate class id and passes it to AcquireAsync, together with a lambda
 * that fetches from the wrapped endpoint.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.RateClass;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class RateClassAssignedToContactEndpointCache(IRateClassAssignedToContactEndpoint Base)
    : EndpointCache<IRateClassAssignedToContactEndpoint>(Base), IRateClassAssignedToContactEndpoint
{
    public Task<RateClassAssignedToContactResponseJson> GetAsync(string RateClassId, CancellationToken Token = default)
    {
        // Token is left out of the key, so two calls that differ only in token build equal keys.
        var cache_id = new List<string> { RateClassId };
        return AcquireAsync(cache_id, () => Base.GetAsync(RateClassId, Token));
    }
}
