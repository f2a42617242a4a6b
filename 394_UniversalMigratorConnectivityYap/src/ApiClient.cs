/*
 * Builds a client for one shard and one application of the remote API, starting from a URL, a
 * page's HTML or a known pair. FromUrlAsync fetches the page, FromRequestAsync reads its body,
 * FromHtmlAsync pulls the shard host and application id out of it, and FromApplicationAsync probes
 * the pair before it returns a usable client. Errors while fetching or probing are swallowed and
 * become null. Each endpoint holds a reference back to its client and reads the client's shard,
 * builder and sender on every request.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Yapp;

using Endpoints = ImmutableArray<object>;
using SenderRequestBuilder = IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage>;

public class ApiClient : DisplayClass
{
    public Shard Shard { get; }
    public ApiClientApplication Application { get; }
    /// <summary>
    /// During the probe this sender has no retries. The client that FromApplicationAsync returns
    /// gets a sender that retries on HTTP status errors and on exceptions.
    /// </summary>
    internal SenderRequestBuilder DefaultSender { get; }
    internal IHttpRequestMessageBuilder DefaultBuilder { get; }
    public ApplicationEndpoint Applications { get; }
    protected Endpoints Endpoints { get; }

    private ApiClient(Shard Shard, ApiClientApplication Application, SenderRequestBuilder DefaultSender)
    {
        this.Shard = Shard;
        this.Application = Application;
        this.DefaultSender = DefaultSender;
        DefaultBuilder = HttpRequestMessageBuilders.Default;
        Applications = new ApplicationEndpoint { ApiClient = this };
        Endpoints = [Applications];
    }

    /// <summary>
    /// Returns the first registered endpoint whose type is Endpoint&lt;TJson&gt;, or null when none
    /// matches.
    /// </summary>
    public Endpoint<TJson>? GetEndpoint<TJson>() => Endpoints
        .OfType<Endpoint<TJson>>()
        .FirstOrDefault();

    public static async Task<ApiClient?> FromUrlAsync(string Url, CancellationToken Token = default)
    {
        ApiClient? ret = default;

        // A blank URL returns null without making any network call.
        if (Url.IsNotBlank())
        {
            ret = await FromRequestAsync(HttpRequestMessageBuilders.Default.HttpGet().Uri(Url), Token).DefaultAwait();
        }

        return ret;
    }

    private static async Task<ApiClient?> FromRequestAsync(IHttpRequestMessageBuilder Request, CancellationToken Token = default)
    {
        ApiClient? ret = default;

        try
        {
            var httpClient = HttpRequestMessageSenders.SendUsingHttpClient();
            var response = await httpClient.SendAsync(Request, Token).DefaultAwait();
            // The body is read whatever the status code and then handed to the HTML parser.
            var html = await response.Content.ReadAsStringAsync(Token).DefaultAwait();
            ret = await FromHtmlAsync(html, Token).DefaultAwait();
        }
        catch (Exception ex) { ex.Ignore(); }

        return ret;
    }

    public static async Task<ApiClient?> FromHtmlAsync(string Html, CancellationToken Token = default)
    {
        ApiClient? ret = default;

        if (ApiClientApplications.FromHtml(Html) is { } ret123)
        {
            ret = await FromApplicationAsync(ret123.Item1, ret123.Item2, Token).DefaultAwait();
        }

        return ret;
    }

    public static async Task<ApiClient?> FromApplicationAsync(Shard Shard, ApiClientApplication Application, CancellationToken Token = default)
    {
        ApiClient? ret = default;
        var Success = false;

        var sender = HttpRequestMessageSenders.SendUsingHttpClient();

        try
        {
            if (Create(Shard, Application, sender) is { } apiClient)
            {
                // The probe passes only when the current application comes back with a non-blank
                // Id. A thrown exception leaves Success false.
                if (await apiClient.Applications.GetCurrentApplicationAsync(Token).DefaultAwait() is { Id: { } id1 } media && id1.IsNotBlank())
                {
                    Success = true;
                }
            }
        }
        catch (Exception ex) { ex.Ignore(); }

        if (Success)
        {
            // The probe client is dropped and a new one is built, so only the returned client
            // retries and a failing probe is not retried.
            var sender2 = HttpRequestMessageSenders.SendUsingHttpClient()
                .RetryOnHttpStatusErrors()
                .RetryOnException();
            ret = Create(Shard, Application, sender2);
        }

        return ret;
    }

    /// <summary>
    /// A null Shard or Application gives null instead of a client.
    /// </summary>
    private static ApiClient? Create(Shard Shard, ApiClientApplication Application, SenderRequestBuilder DefaultSender) => Shard is not null && Application is not null
        ? new ApiClient(Shard, Application, DefaultSender)
        : default;
}
