/*
 * Caches trust office data with EndpointCache, keyed on both deleted flags, and fetches from the
 * wrapped ITrustOfficeEndpoint through a lambda given to AcquireAsync.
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

public class TrustOfficeEndpointCache(ITrustOfficeEndpoint Base)
    : EndpointCache<ITrustOfficeEndpoint>(Base), ITrustOfficeEndpoint
{
    public Task<TrustOfficeJson> GetAsync(bool PayType_IsDeleted, bool Account_IsDeleted, CancellationToken Token = default)
    {
        // Entry order matters here. PayType_IsDeleted true with Account_IsDeleted false gives
        // ["True", "False"], which is distinct from the reverse case.
        var cache_id = new List<string> { $"{PayType_IsDeleted}", $"{Account_IsDeleted}" };
        return AcquireAsync(cache_id, () => Base.GetAsync(PayType_IsDeleted, Account_IsDeleted, Token));
    }
}
