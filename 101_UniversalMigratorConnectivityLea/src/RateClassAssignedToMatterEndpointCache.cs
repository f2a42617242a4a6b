/*
 * Fronts IRateClassAssignedToMatterEndpoint with EndpointCache. GetAsync builds a one-entry key
 * list from the rate class id and passes it to AcquireAsync, together with a lambda that fetches
 * from the wrapped endpoint.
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

public class RateClassAssignedToMatterEndpointCache(IRateClassAssignedToMatterEndpoint Base)
    : EndpointCache<IRateClassAssignedToMatterEndpoint>(Base), IRateClassAssignedToMatterEndpoint
{
    public Task<RateClassAssignedToMatterResponseJson> GetAsync(string RateClassId, CancellationToken Token = default)
    {
        // Only the id forms the key, and the token is excluded, so calls that differ only in token
        // produce the same key list.
        var cache_id = new List<string> { RateClassId };
        return AcquireAsync(cache_id, () => Base.GetAsync(RateClassId, Token));
    }
}
