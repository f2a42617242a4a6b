/*
 * Wraps an ApiClient to send HTTP requests and turn JSON responses into typed results. Relative
 * paths are made absolute by the client and turned into GET builders. Each send reads the body as
 * text and deserializes it with the shared serializer. Data results are unwrapped from the
 * envelope's Data member. Report queries are POSTed with limit and offset parameters, either a
 * page at a time, as an async stream, or through a concurrent page walker.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UniversalMigrator.Connectivity.Tallerel;

public class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected Task<TJson?> GetDataItemAsync<TJson>(string RelativeUri, CancellationToken Token = default)
        where TJson : class =>
        GetDataItemAsync<TJson>(CreateMessage(RelativeUri), Token);

    protected Task<ImmutableArray<TJson>> GetDataListAsync<TJson>(string RelativeUri, CancellationToken Token = default)
        where TJson : class =>
        GetDataListAsync<TJson>(CreateMessage(RelativeUri), Token);

    protected Task<TJson> GetJsonAsync<TJson>(string RelativeUri, CancellationToken Token = default) =>
        GetJsonAsync<TJson>(CreateMessage(RelativeUri), Token);

    protected string AbsoluteUri(string RelativeUri) =>
        ApiClient.AbsoluteUri(RelativeUri);

    protected IHttpRequestMessageBuilder CreateMessage(string RelativeUri)
    {
        var AbsoluteUri = this.AbsoluteUri(RelativeUri);
        return ApiClient.Builder.HttpGet().Uri(AbsoluteUri);
    }

    /// <summary>
    /// Yields null when the body deserializes to null, otherwise the envelope's Data.
    /// </summary>
    protected async Task<TJson?> GetDataItemAsync<TJson>(IHttpRequestMessageBuilder Message,
        CancellationToken Token = default) where TJson : class =>
        (await GetJsonAsync<ResponseJson<TJson>>(Message, Token))?.Data;

    /// <summary>
    /// Falls back to an empty array when the envelope or its Data is null, so a missing list comes
    /// back empty rather than null.
    /// </summary>
    protected async Task<ImmutableArray<TJson>> GetDataListAsync<TJson>(IHttpRequestMessageBuilder Message,
        CancellationToken Token = default) where TJson : class =>
        (await GetJsonAsync<ResponseJson<ImmutableArray<TJson>?>>(Message, Token))?.Data ?? ImmutableArray<TJson>.Empty;

    protected async Task<TJson> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Message,
        CancellationToken Token = default)
    {
        var Response = await ApiClient.Sender.SendAsync(Message, Token);
        var Content  = await Response.Content.ReadAsStringAsync(Token);
        var Result   = ApiClientSerializer.Instance.Deserialize<TJson>(Content);
        return Result;
    }

    /// <summary>
    /// Each page is fetched through GetPageAsync with the walker's page size of 1000. More is false
    /// when the response, its Data or the array is empty, which marks the last page.
    /// </summary>
    public ConcurrentPageWalker<long, TData> GetQuery<TData>(ReportRequest Request)
    {
        const int PAGE_SIZE = 1000;
        var       Pager     = new ConcurrentPageWalker<long, TData>();
        Pager.PageSize = PAGE_SIZE;
        Pager.GetPageAsync = async PageRequest =>
        {
            var Response = (await GetPageAsync<TData>(Request, PageRequest.Page, PageRequest.PageSize, PageRequest.Token));
            var Result = new GetPageResponse<TData>
                       {
                           Values = Response?.Data,
                           More   = Response?.Data?.Length > 0,
                       };
            return Result;
        };
        return Pager;
    }

    protected async IAsyncEnumerable<ReportJson<TData>> ListAsync<TData>(ReportRequest Request)
    {
        // Skip counts pages, not rows: GetPageAsync multiplies it by the default size of 1000, so
        // the third request (Skip 2) asks for offset 2000.
        long Skip   = 0;
        var  Result = await GetPageAsync<TData>(Request, Skip, null);
        // The stream ends at the first null or empty page, and that page is not yielded.
        while (Result?.Data?.Length > 0)
        {
            {
                Skip += 1;
            }
            yield return Result;
            Result = await GetPageAsync<TData>(Request, Skip, null);
        }
    }

    protected Task<ReportJson<TData>> GetPageAsync<TData>(ReportRequest Data, long Page,
        long? PageSize, CancellationToken Token = default)
    {
        // The offset is page times size; for example, page 3 with size 500 gives offset 1500.
        var Size = PageSize ?? 1000;
        // The URI is built from the shard host name and the report-sets path rather than through
        // AbsoluteUri, and the body is the serialized report request.
        var Message = ApiClient.Builder
                               .HttpPost()
                               .Uri($"https://{ApiClient.Shard.HostName}{Paths.ReportSets}?limit={Size}&offset={Page * Size}")
                               .JsonContent(Data);
        return GetDataItemAsync<ReportJson<TData>>(Message, Token);
    }

    protected Task<string> GetStringAsync(string RelativeUri, CancellationToken Token = default) =>
        GetStringAsync(CreateMessage(RelativeUri), Token);

    protected async Task<string> GetStringAsync(IHttpRequestMessageBuilder Message,
        CancellationToken Token = default)
    {
        // Returns the raw body text without deserializing it.
        var Response = await (await ApiClient.Sender.SendAsync(Message, Token)).Content.ReadAsStringAsync(Token);
        return Response;
    }
}
