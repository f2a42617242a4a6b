/*
 * Base for Calendly endpoints. It builds absolute URIs from the client's shard host, sends
 * authenticated requests and deserializes the JSON bodies. It also turns a paged list URI into one
 * async stream. Subclasses implement ListAsync, usually by passing a list URI and a page response
 * type to GetPagesAsync. GetPagesAsync runs a concurrent page walker that fetches numbered pages
 * through GetPageAsync.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Calendly;

public abstract class Endpoint<TJson> : Endpoint
{
    public abstract IAsyncEnumerable<TJson> ListAsync(CancellationToken Token);

    public IAsyncEnumerable<TJson> ListAsync() => ListAsync(default);

	/// <summary>
	/// The two parts are joined by plain concatenation with no separator, so the relative path is
	/// appended to the shard host name exactly as written.
	/// </summary>
	protected string AbsoluteUri(string RelativeUri)
        => $"{ApiClient.Shard.HostName}{RelativeUri}";

    protected Task<T> GetJsonAsync<T>(string AbsoluteUri, CancellationToken Token)
        => GetJsonAsync<T>(AbsoluteUri, HttpMethod.Get, Token);

    protected Task<T> GetJsonAsync<T>(string AbsoluteUri, HttpMethod Method, CancellationToken Token)
    {
        var message = ApiClient.AuthenticatedBuilder
            .HttpMethod(Method)
            .Uri(AbsoluteUri);

        return GetJsonAsync<T>(message, Token);
    }

    protected async Task<T> GetJsonAsync<T>(IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        var response = await ApiClient.DefaultSender.SendAsync(Message, Token).DefaultAwait();

        // The whole body is read as a string and then deserialized with the shared default
        // serializer settings.
        var json = await response.Content.ReadAsStringAsync(Token).DefaultAwait();

        return ConfiguredJsonSerializers.Default.Deserialize<T>(json);
    }

    protected async IAsyncEnumerable<TItem> GetPagesAsync<TId, TItem, TList>(
        string AbsoluteUri, [EnumeratorCancellation] CancellationToken Token)
        where TList : ListResponseJson<TItem>
    {
        // The caller's token reaches the walker's enumeration through WithCancellation, and the
        // EnumeratorCancellation attribute also takes in a token given to this iterator's own
        // enumeration.
        var walker = GetConcurrentPageWalker<TId, TItem, TList>(AbsoluteUri)
            .WithCancellation(Token).DefaultAwait();

        await foreach (var Event in walker)
            yield return Event;
    }

    protected ConcurrentPageWalker<TId, TItem> GetConcurrentPageWalker<TId, TItem, TList>(string AbsoluteUri)
        where TList : ListResponseJson<TItem> =>
            new ConcurrentPageWalker<TId, TItem> {
                // Walking starts at page 1, with LookAhead and Threads both set to 5. Each page
                // request calls GetPageAsync with the request's page number and token, then wraps
                // the items, or null, in a GetPageResponse.
                StartPage = 1,
                LookAhead = 5,
                Threads = 5,
                GetPageAsync = async Request => new GetPageResponse<TItem> {
                    Values = await GetPageAsync<TItem, TList>(AbsoluteUri, Request.Page, Request.Token)
                }
            };

    protected async Task<ImmutableArray<TItem>?> GetPageAsync<TItem, TList>(
        string AbsoluteUri, long Page, CancellationToken Token)
        where TList : ListResponseJson<TItem>
    {
        // The page number is added as a query parameter named by PageParameterName; for example,
        // page 3 adds that parameter with the value "3".
        var PageUri = new UriBuilder(AbsoluteUri)
            .WithParameter((PageParameterName, $"{Page}")).ToUriString();

        var pageOfResults = await GetJsonAsync<TList>(PageUri, Token).DefaultAwait();

        // A null deserialized page yields null instead of throwing. Otherwise the response type's
        // ToImmutableArray decides which property holds the items.
        return pageOfResults?.ToImmutableArray();
    }

}
