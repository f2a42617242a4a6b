/*
 * Fetches the resync content package through EndpointCache's AcquireAsync. It passes the inherited
 * NoCacheKey in place of a built key list, since GetCachedAsync has no arguments to build one
 * from.
 */
using System.Collections.Immutable;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DateSpan;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ResyncPackageEndpointCache(IResyncPackageEndpoint Base)
    : EndpointCache<IResyncPackageEndpoint>(Base), IResyncPackageEndpoint
{
    public Task<ContentPackage> GetCachedAsync()
    {
        return AcquireAsync(NoCacheKey, () => Base.GetCachedAsync());
    }
}
