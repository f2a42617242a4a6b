/*
 * Shared request plumbing for endpoints: builds URIs on the client's shard host, sends
 * authenticated requests through the client's senders, and parses JSON bodies. The JSON helpers
 * build a request, send it with DefaultSender and deserialize; the GetResponseAsync overloads
 * return the raw response instead.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Reads the whole response body as one JSON array of T.
    /// </summary>
    protected Task<ImmutableArray<T>?> GetListAsync<T>(
        string Fragment,
        IEnumerable<(string, string)>? Query,
        CancellationToken Token)
    {
        return GetJsonAsync<ImmutableArray<T>?>(Fragment, Query, Token);
    }

    protected Task<T?> GetJsonAsync<T>(
            string Fragment,
            IEnumerable<(string, string)>? Query,
            CancellationToken Token)
    {
        // AuthenticatedBuilder applies the access token to the request, and AcceptOnlyJson limits
        // the accepted response type before the URI is set.
        var builder = ApiClient.AuthenticatedBuilder
                    .AcceptOnlyJson()
                    .Uri(AbsoluteUri(Fragment, Query));

        return AcceptJsonAsync<T>(builder, Token);
    }

    protected async Task<T?> AcceptJsonAsync<T>(IHttpRequestMessageBuilder Input, CancellationToken Token)
    {
        T? ret = default;
        // The body is read without checking the status code, so an error response is parsed like a
        // success.
        var response = await GetResponseAsync(ApiClient.DefaultSender, Input, Token);
        var json = await response.Content.ReadAsStringAsync(Token);

        var Success = false;
        Exception? DeserialzationExcepiton = null;
        try
        {
            ret = ConfiguredJsonSerializers.Default.Deserialize<T>(json);
            Success = true;
        }
        catch (Exception Caught)
        {
            Caught.Ignore();
            DeserialzationExcepiton = Caught;
        }

        // Only a failed parse leaves a stored exception, which then propagates to the caller; a
        // successful parse returns its value, possibly default.
        if (!Success && DeserialzationExcepiton is not null)
        {
            throw DeserialzationExcepiton;
        }

        return ret;
    }

    /// <summary>
    /// Builds the request URI from the shard's host name, always over https.
    /// </summary>
    protected string AbsoluteUri(string Fragment, IEnumerable<(string, string)>? Query = null)
    {
        // Fragment is joined after the host and a "/", so it has no leading "/", e.g. "users".
        // Pairs with a blank name or value are dropped. A null Query adds no parameters. A
        // repeated name makes ToDictionary throw.
        var Uri = new UriBuilder($"https://{ApiClient.Shard.HostName}/{Fragment}")
            .WithParameter(
                (from x in Query.EmptyIfNull()
                 where x.Item1.IsNotBlank() && x.Item2.IsNotBlank()
                 select x)
                .ToDictionary(x => x.Item1, x => x.Item2))
            .Uri.ToString();

        return Uri;
    }

    /// <summary>
    /// Sends an authenticated request without the JSON Accept restriction and returns the raw
    /// response for callers that read the body themselves.
    /// </summary>
    protected async Task<HttpResponseMessage> GetResponseAsync(
        string Fragment,
        IEnumerable<(string, string)>? Query,
        CancellationToken Token)
    {
        var Uri = AbsoluteUri(Fragment, Query);
        var Message = ApiClient.AuthenticatedBuilder.Uri(Uri);

        return await GetResponseAsync(ApiClient.DefaultSender, Message, Token);
    }

    /// <summary>
    /// Sets GET explicitly and replaces any URI already on Builder before sending.
    /// </summary>
    protected Task<HttpResponseMessage> GetResponseAsync(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Builder,
        string Uri,
        CancellationToken Token)
    {
        var InnerBuilder = Builder
            .HttpGet()
            .Uri(Uri);

        return GetResponseAsync(Sender, InnerBuilder, Token);
    }

    /// <summary>
    /// Single point where requests leave the endpoint; the chosen sender decides retry and
    /// connection behaviour.
    /// </summary>
    protected async Task<HttpResponseMessage> GetResponseAsync(
        IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
        IHttpRequestMessageBuilder Message,
        CancellationToken Token)
    {
        return await Sender.SendAsync(Message, Token);
    }
}

/// <summary>
/// TJson lets ApiClient.GetEndpoint find an endpoint by its payload type.
/// </summary>
public abstract class Endpoint<TJson> : Endpoint;
