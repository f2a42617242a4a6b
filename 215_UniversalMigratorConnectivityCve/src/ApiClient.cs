using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cvent;

/// <summary>
/// Client of one shard's GraphQL API, signed in with a bearer access token.
/// </summary>
public class ApiClient : DisplayClass
{
    public Shard Shard { get; }

    public string AccessToken { get; }

    internal IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender { get; }

    /// <summary>
    /// Requests built from this carry the access token as a bearer authorization.
    /// </summary>
    internal IHttpRequestMessageBuilder AuthenticatedBuilder { get; }

    public GraphqlEndpoint Graphql { get; }

    public UserEndpoint User { get; }

    public ContactEndpoint Contact { get; }

    public ApiClient(
        Shard Shard,
        string AccessToken,
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender)
    {
        this.Shard = Shard;
        this.AccessToken = AccessToken;
        this.DefaultSender = DefaultSender;

        AuthenticatedBuilder = HttpRequestMessageBuilders.Default.BearerAuthorization(AccessToken);

        Graphql = new() { ApiClient = this };
        User = new() { ApiClient = this };
        Contact = new() { ApiClient = this };
    }

    /// <summary>
    /// The records of this API carry no web address, so there is no page to link to.
    /// </summary>
    public string GetViewUrl(object Input) => string.Empty;
}
