/*
 * Shared request logic for all endpoints: URIs are built from the client's shard host and access
 * token, filters become query parameters, and responses are read as JSON through the client's
 * sender. GetQuery wraps page fetching in a ConcurrentPageWalker whose GetPageAsync delegate
 * receives a page number, size and token, while Endpoint<TJson> and Endpoint<TKey, TJson> add each
 * subclass's list URI. Customize is the hook subclasses override to adjust each item after a page
 * is read.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UriBuilder = System.UriBuilder;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class Endpoint
    : DisplayClass
{
    /// <summary>
    /// Set by ApiClient when it creates each endpoint; all URI building and sending read the shard,
    /// token, builder and sender from it.
    /// </summary>
    public required ApiClient ApiClient { protected get; init; }

    protected Uri ApiUri(string Fragment)
    {
        return PrefixUri("api/v2/", Fragment);
    }

    protected Uri NodeUri(string Fragment)
    {
        return PrefixUri("node/rest/", Fragment);
    }

    /// <summary>
    /// Prefix and Postfix are joined with no separator added, so they must carry the slash between
    /// them themselves. The token goes in the query as access_token.
    /// </summary>
    protected Uri PrefixUri(string Prefix, string Postfix)
    {
        // For example ApiUri("lists/clients") gives the path /api/v2/lists/clients followed by the
        // access_token query.
        var Full = $"https://{ApiClient.Shard.HostName}/{Prefix}{Postfix}?access_token={ApiClient.AccessToken}";
        var Result = new Uri(Full);

        return Result;
    }

    protected virtual FilterRequest GetDefaultFilterRequest<TKey, TJson>()
    {
        var Result = FilterRequests.Default();

        return Result;
    }

    public ConcurrentPageWalker<TKey, TJson> GetQuery<TKey, TJson>(Uri Fragment, FilterRequest? Filter = null)
    {
        // The default is resolved once here, so every page of this query shares the same filter.
        Filter ??= GetDefaultFilterRequest<TKey, TJson>();

        var Result = new ConcurrentPageWalker<TKey, TJson>()
        {
            GetPageAsync = async x =>
            {
                // Each page copies the filter with paging set, e.g. page 3 of size 50 gives Skip
                // 150 and Take 50.
                var Args = Filter.WithPage(x.Page, x.PageSize);
                var Data = await GetPageAsync<TJson>(Fragment, Args, x.Token).DefaultAwait();

                var Result = new GetPageResponse<TJson>()
                {
                    Values = Data?.Data,
                };

                return Result;
            },
        };

        return Result;
    }

    /// <summary>
    /// Returns an empty array rather than null when the response or its data is missing; page size
    /// defaults to 200.
    /// </summary>
    protected async Task<ImmutableArray<TJson>> GetPageAsync<TJson>(Uri Fragment, FilterRequest Input, int Page, CancellationToken Token)
    {
        var Request = Input.WithPage(Page);
        var Data = await GetPageAsync<TJson>(Fragment, Request, Token).DefaultAwait();

        var Result = Data?.Data ?? [];

        return Result;
    }

    protected virtual async Task<ResponseJson<ImmutableArray<TJson>?>?> GetPageAsync<TJson>(Uri Fragment, FilterRequest Input, CancellationToken Token)
    {
        UriBuilder UriBuilder = new(Fragment);
        UriBuilder = UriBuilder.WithFilter(Input);

        // The body is expected to wrap the items in a Data property; ClientNoteEndpoint overrides
        // this for a bare array.
        var Data = await GetJsonAsync<ResponseJson<ImmutableArray<TJson>?>?>(UriBuilder.Uri, Token).DefaultAwait();

        if (Data?.Data is { } DataValue)
        {
            Data = Data with { Data = Customize(DataValue) };
        }

        return Data;
    }

    protected virtual ImmutableArray<TJson> Customize<TJson>(ImmutableArray<TJson> Input)
    {
        var Result = Input.Select(Customize).ToImmutableArray();

        return Result;
    }

    /// <summary>
    /// Returns items unchanged; MatterNoteEndpoint overrides it to set Id from LogId.
    /// </summary>
    protected virtual TJson Customize<TJson>(TJson Input)
    {
        return Input;
    }

    public async Task<T?> GetJsonAsync<T>(Uri Uri, CancellationToken Token)
    {
        var Builder = ApiClient.AuthenticatedBuilder
            .AcceptOnlyJson()
            .Uri(Uri);

        var Response = await GetResponseAsync(ApiClient.DefaultSender, Builder, Token).DefaultAwait();

        var Result = await Response.ReadAsJsonAsync<T>(ConfiguredJsonSerializers.Default, Token).DefaultAwait();

        return Result;
    }

    protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
    {
        var Result = await Sender.SendAsync(Message, Token).DefaultAwait();

        return Result;
    }
}

public abstract class Endpoint<TJson>
    : Endpoint
{
    protected abstract Uri ListFragment();

    public abstract ConcurrentPageWalker<TJson> GetQuery(FilterRequest? Filter = null);

    public Task<ResponseJson<ImmutableArray<TJson>?>?> GetPageAsync(FilterRequest Input, CancellationToken Token = default)
    {
        return GetPageAsync<TJson>(ListFragment(), Input, Token);
    }
}

public abstract class Endpoint<TKey, TJson> : Endpoint<TJson>
    where TJson : JsonBase<TKey>
{
    public override ConcurrentPageWalker<TJson> GetQuery(FilterRequest? Filter = null)
    {
        var Result = GetQuery<TKey, TJson>(ListFragment(), Filter);

        return Result;
    }
}
