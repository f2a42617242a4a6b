/*
 * Sends login and organization-listing requests to a shard's gateway before any user token exists.
 * Both calls start from one shared builder that applies the challenge-token authorization. Each
 * call adds POST, a URI under Shard.Uri and a JSON body, then reads the response as JSON.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Galnonix;

public class AuthenticationClient(Shard Shard)
{
    protected Shard Shard { get; } = Shard;

    protected IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Client { get; } = HttpRequestMessageSenders.SendUsingHttpClient();

    protected IHttpRequestMessageBuilder Builder { get; } = HttpRequestMessageBuilders.Default.ActionAuthorization(ActionAuthorizationAsync);

    private static async Task ActionAuthorizationAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // Login and organization listing run before any token exists, so only the built-in
        // challenge token is sent.
        Message.Headers.SetChallengeToken(null);
    }

    public Task<LoginResponseJson> LoginAsync(LoginRequestJson Request)
    {
        IHttpRequestMessageBuilder builder = Builder.HttpPost().Uri($"{Shard.Uri}/api/gateway/login").JsonContent(Request);

        return Client.GetJsonAsync<LoginResponseJson>(builder);
    }

    /// <summary>
    /// Sends the same login request body that LoginAsync sends, but to a different gateway path.
    /// </summary>
    public Task<OrganizationListResponseJson> ListOrganizationsAsync(LoginRequestJson Request)
    {
        IHttpRequestMessageBuilder builder = Builder.HttpPost().Uri($"{Shard.Uri}/api/gateway/list-organizations").JsonContent(Request);

        return Client.GetJsonAsync<OrganizationListResponseJson>(builder);
    }
}
