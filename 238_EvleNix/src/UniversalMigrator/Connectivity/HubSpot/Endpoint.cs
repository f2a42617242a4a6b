/*
 * Sends GET requests to an API shard. The non-generic Endpoint builds shard-based addresses, sends
 * requests through the ApiClient and reads JSON with the default serializer. Endpoint<TJson> adds
 * cursor paging: each page address comes from a subclass's GetUri with the filter applied. Results
 * are yielded one by one, and the After cursor from each response drives the next request until
 * the cursor is blank.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.HubSpot;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    public async Task<T> GetJsonAsync<T>(IHttpRequestMessageBuilder Request, CancellationToken Token)
    {
        // The body is deserialized as JSON, so the request asks only for JSON.
        IHttpRequestMessageBuilder Message = Request.AcceptOnlyJson();
        HttpResponseMessage Response = await GetResponseAsync(ApiClient.DefaultSender, Message, Token).DefaultAwait();
        return await Response.ReadAsJsonAsync<T>(ConfiguredJsonSerializers.Default, Token).DefaultAwait();
    }

    public Task<T> GetJsonAsync<T>(Uri AbsoluteUri, CancellationToken Token)
    {
        // Starts from ApiClient.AuthenticatedBuilder, then sets GET and the absolute address.
        IHttpRequestMessageBuilder Message = ApiClient.AuthenticatedBuilder.HttpGet().Uri(AbsoluteUri);
        return GetJsonAsync<T>(Message, Token);
    }

    /// <summary>
    /// The fragment is joined after the shard host name and a path separator; a leading separator
    /// on the fragment is dropped, so "crm/v3/owners" and "/crm/v3/owners" give the same address.
    /// </summary>
    public UriBuilder AbsoluteUri(string Fragment) => new(__.cf() + ApiClient.Shard.HostName + "/" + Fragment.TrimStart('/'));

    /// <summary>
    /// Sends a GET to Uri with the given sender and reads a successful response body into a
    /// temporary file.
    /// </summary>
    protected async Task<TemporaryFile> GetFileAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
    {
        HttpResponseMessage Response = await GetResponseAsync(Sender, Builder, Uri, Token).DefaultAwait();
        return await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
    }

    protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, string Uri, CancellationToken Token)
    {
        IHttpRequestMessageBuilder Message = Builder.HttpGet().Uri(Uri);
        return GetResponseAsync(Sender, Message, Token);
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token) => await Sender.SendAsync(Message, Token).DefaultAwait();
}

public abstract class Endpoint<TJson> : Endpoint
{
    /// <summary>
    /// Each subclass returns the base address of its collection through AbsoluteUri.
    /// </summary>
    protected abstract UriBuilder GetUri();

    /// <summary>
    /// With no filter, a new FilterRequestJson starts at the first page.
    /// </summary>
    public virtual IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default) => ListAsync(new FilterRequestJson(), Token);
    public virtual IAsyncEnumerable<TJson> ListAsync(FilterRequestJson Filter, CancellationToken Token = default) => ListInternalAsync(Filter, Token);

    protected virtual IAsyncEnumerable<TJson> ListInternalAsync(FilterRequestJson Filter, CancellationToken Token) => ListInternalAsync<TJson>(Filter, GetUri, Token);

    /// <summary>
    /// Example: page one returns 100 results and Paging.Next.After "abc". The filter is copied with
    /// After "abc" and a second page is fetched. When a page has no Paging.Next, After becomes null
    /// and the loop ends after that page.
    /// </summary>
    protected async IAsyncEnumerable<T> ListInternalAsync<T>(FilterRequestJson Filter, Func<UriBuilder> GetUri, CancellationToken Token)
    {
        do
        {
            PageResponseJson<T> Page = await GetPageInternalAsync<T>(Filter, GetUri, Token).DefaultAwait();

            // A null page or null Results yields nothing for that page.
            foreach (T Item in (Page?.Results).EmptyIfNull())
            {
                yield return Item;
            }

            // Copying with "with" leaves the caller's filter untouched. A missing cursor clears
            // After, which stops the loop.
            Filter = Filter with
            {
                After = Page?.Paging?.Next?.After
            };
        }
        while (Filter.After.IsNotBlank());
    }

    protected async Task<PageResponseJson<T>> GetPageInternalAsync<T>(FilterRequestJson Filter, Func<UriBuilder> GetUri, CancellationToken Token = default)
    {
        // GetUri is called once per page, so the filter is applied to a fresh builder each time.
        UriBuilder Uri = Filter.ApplyTo(this, GetUri());
        return await GetJsonAsync<PageResponseJson<T>>(Uri.Uri, Token).DefaultAwait();
    }
}
