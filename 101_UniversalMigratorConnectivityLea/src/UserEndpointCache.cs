/*
 * Caches the current user lookup with EndpointCache. AcquireAsync gets the inherited NoCacheKey
 * instead of a built key list, plus a lambda that calls the wrapped IUserEndpoint with the
 * caller's token.
 */
using System.Collections.Immutable;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DateSpan;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserGroup;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class UserEndpointCache(IUserEndpoint Base)
    : EndpointCache<IUserEndpoint>(Base), IUserEndpoint
{
    public Task<Json.Data.UserInfo.UserInfo> GetCurrentUserAsync(CancellationToken Token = default)
    {
        // The token does not appear in the key and reaches only the wrapped GetCurrentUserAsync
        // call.
        return AcquireAsync(NoCacheKey, () => Base.GetCurrentUserAsync(Token));
    }
}
