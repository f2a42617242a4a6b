/*
 * Throttles IContentPackageEndpoint. GetAsync hands InvokeAsync a lambda that calls the wrapped
 * endpoint with the same type and key.
 */
using System;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ContentPackageEndpointThrottle(IContentPackageEndpoint Base)
    : DefaultEndpointThrottle<IContentPackageEndpoint>(Base), IContentPackageEndpoint
{
    public Task<ContentPackage> GetAsync(SyncDataType Type, object Key)
    {
        return InvokeAsync(() => Base.GetAsync(Type, Key));
    }
}
