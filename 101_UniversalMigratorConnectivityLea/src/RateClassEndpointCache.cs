/*
 * Caches rate class lists through EndpointCache's AcquireAsync, keyed on the Deleted flag, with a
 * lambda that calls the wrapped IRateClassEndpoint.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.RateClass;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class RateClassEndpointCache(IRateClassEndpoint Base)
    : EndpointCache<IRateClassEndpoint>(Base), IRateClassEndpoint
{
    public Task<ImmutableArray<RateClassJson>?> GetAsync(bool Deleted, CancellationToken Token = default)
    {
        // The flag is formatted as text, so the key is ["True"] or ["False"], and the token is not
        // part of it.
        var cache_id = new List<string> { $"{Deleted}" };
        return AcquireAsync(cache_id, () => Base.GetAsync(Deleted, Token));
    }
}
