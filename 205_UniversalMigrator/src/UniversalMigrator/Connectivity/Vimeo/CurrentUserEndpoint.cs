/*
 * Fetches the profile of the user the authenticated request belongs to by sending an authenticated
 * GET to /me and reading the reply as UserJson.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Vimeo;

public class CurrentUserEndpoint : UserEndpointBase
{
    protected override Task<UserJson?> GetInternalAsync(CancellationToken Token)
    {
        string Uri = AbsoluteUri($"/me");
        
        IHttpRequestMessageBuilder Builder =
        ApiClient.AuthenticatedBuilder
                .HttpGet()
                .Uri(Uri);

        return ApiClient.GetResponseAsync<UserJson>(Builder, Token);
    }
}
