/*
 * Fetches one user's profile by Id with an authenticated GET to /users/{UserId}, read as UserJson;
 * UserEndpointBase.GetAsync then post-processes the result.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Vimeo;

public class UserEndpoint : UserEndpointBase
{
    public required long UserId { get; init; }

    protected override Task<UserJson?> GetInternalAsync(CancellationToken Token)
    {
        string Uri = AbsoluteUri($"/users/{UserId}");

        IHttpRequestMessageBuilder Builder =
        ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri);

        return ApiClient.GetResponseAsync<UserJson>(Builder, Token);
    }
}
