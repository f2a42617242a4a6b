/*
 * Wraps IDesignTokenEndpoint under DefaultEndpointThrottle. Both the token request and the region
 * content download are handed to InvokeAsync as lambdas over the wrapped Base.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DesignTokenEndpointThrottle(IDesignTokenEndpoint Base)
    : DefaultEndpointThrottle<IDesignTokenEndpoint>(Base), IDesignTokenEndpoint
{
    public Task<TemporaryFile> GetRegionContentAsync(string Url, object Content, CancellationToken Token = default)
    {
        // Url and Content are captured as given, so the wrapped call gets the same object
        // reference the caller passed.
        return InvokeAsync(()
            => Base.GetRegionContentAsync(Url, Content, Token));
    }

    public Task<string> GetTokenAsync(CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.GetTokenAsync(Token));
    }
}
