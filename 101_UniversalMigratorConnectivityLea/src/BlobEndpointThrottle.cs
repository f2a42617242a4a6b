/*
 * Sends blob downloads for a FileRequest through DefaultEndpointThrottle's InvokeAsync as a lambda
 * that calls the wrapped IBlobEndpoint. No cancellation token is involved on this path.
 */
#nullable enable

using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class BlobEndpointThrottle(IBlobEndpoint Base)
    : DefaultEndpointThrottle<IBlobEndpoint>(Base), IBlobEndpoint
{
    public Task<RemoteFileInfo> DownloadAsync(FileRequest Request)
    {
        return InvokeAsync(() => Base.DownloadAsync(Request));
    }
}
