/*
 * Provides paged querying for a JSON record type: a page URI is built from an endpoint fragment
 * and filter arguments, fetched with an authenticated GET and parsed as a page response. GetQuery
 * wraps this in a cursor walker that fetches later pages from the links each response returns.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// An endpoint that provides a means of performing query requests for a given <see cref="JsonBase{TKey}"/>.
/// </summary>
public abstract class QueryEndpoint<TJson, TKey> : Endpoint<TJson> where TJson : JsonBase<TKey>
{
    /// <summary>
    /// Overridable so endpoints nested under a parent resource can supply their own path, as the
    /// version endpoint does.
    /// </summary>
    protected virtual string GetPageUri(ArgRequest Filter)
    {
        var Fragment = EndpointFragments<TJson>.Value;
        return AbsoluteUri(Fragment, Filter.GetArgs());
    }

    public virtual Task<PageResponseJson<TJson>> GetPageResponseAsync(CancellationToken Token)
        => GetPageResponseAsync(ArgRequests.None, Token);

    public virtual Task<PageResponseJson<TJson>> GetPageResponseAsync(ArgRequest Filter, CancellationToken Token)
    {
        var Uri = GetPageUri(Filter);
        var Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);
        return AcceptJsonAsync<PageResponseJson<TJson>>(ApiClient.DefaultSender, Builder, Token);
    }

    /// <summary>
    /// Fetches a page by full URL; a blank URL makes no request and yields null.
    /// </summary>
    public virtual async Task<PageResponseJson<TJson>?> GetPageResponseAsync(string? Url, CancellationToken Token = default)
    {
        PageResponseJson<TJson>? Output = null;

        if ( Url.IsNotBlank() )
        {
            var Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Url);
            Output = await AcceptJsonAsync<PageResponseJson<TJson>>(ApiClient.DefaultSender, Builder, Token);
        }

        return Output;
    }

    public LinearCursorWalker<TKey, TJson> GetQuery()
        => GetQuery(ArgRequests.None);

    public LinearCursorWalker<TKey, TJson> GetQuery(params IEnumerable<ArgRequest> Filter)
    {
        var Args = ArgRequests.And(Filter);
        var Output = new LinearCursorWalker<TKey, TJson>();

        Output.GetPageAsync = async x =>
        {
            PageResponseJson<TJson>? Response = null;

            // The first page is built from the combined filters, and every later page is fetched
            // by URL from x.Page. A blank URL there leaves Response null, so both Values and Next
            // come out null.
            if ( x.PageIndex == 0 )
                Response = await GetPageResponseAsync(Args, x.Token);
            else
                Response = await GetPageResponseAsync(x.Page, x.Token);

            return new GetCursorResponse<string, TJson>
            {
                Values = Response?.Data,
                Next = Response?.Links?.Next
            };
        };

        return Output;
    }
}
