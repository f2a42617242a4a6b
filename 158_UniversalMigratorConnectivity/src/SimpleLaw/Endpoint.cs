/*
 * Base classes for API endpoints. Endpoint holds the ApiClient and the path fragments.
 * Endpoint<TJson> adds POST-based insert and filter calls. Each Response method returns the raw
 * envelope. The plain wrappers unwrap it through GetOrThrow, which turns an Error into a parsed
 * API exception and missing data into InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Store = simplelaw.API.Model;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public abstract class Endpoint : DisplayClass
{
    protected abstract IEnumerable<string> EndpointFragment();
    /// <summary>
    /// Placed before every endpoint segment; it is a single fragment that contains a slash.
    /// </summary>
    protected virtual IEnumerable<string> RootFragment() => ["api/v1"];

    public required ApiClient ApiClient { get; init; }
    protected string AbsoluteUri(params IEnumerable<string> Fragments) => ApiClient.AbsoluteUri(Fragments);
}

public abstract class Endpoint<TJson> : Endpoint
{
    public abstract ConcurrentPageWalker<TJson> GetQueryAsync();

    /// <summary>
    /// Root, then endpoint, then the Store.Activity.Create segment. FilterUri follows the same
    /// pattern with Store.Activity.Get.
    /// </summary>
    protected virtual string InsertUri()
    {
        List<string> URI = [];
        URI.AddRange(RootFragment());
        URI.AddRange(EndpointFragment());
        URI.Add(Store.Activity.Create);
        return AbsoluteUri(URI);
    }
    public async Task<TJson> InsertAsync(RequestJson Input, CancellationToken Token = default)
    {
        ResponseJson<TJson> Response = await InsertResponseAsync(Input, Token).DefaultAwait();
        TJson Json = GetOrThrow(Response);
        return Json;
    }
    /// <summary>
    /// The envelope is returned unchecked; a null Input passes null JSON content.
    /// </summary>
    public Task<ResponseJson<TJson>> InsertResponseAsync(RequestJson Input, CancellationToken Token = default)
    {
        System.Dynamic.ExpandoObject? ToBuild = Input?.GetContent();
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
        .HttpPost()
        .Uri(InsertUri())
        .JsonContent(ToBuild)
        .ContentType("application/json");
        return ApiClient.GetResponseAsync<ResponseJson<TJson>>(Builder, Token);
    }

    protected virtual string FilterUri()
    {
        List<string> URI = [];
        URI.AddRange(RootFragment());
        URI.AddRange(EndpointFragment());
        URI.Add(Store.Activity.Get);
        return AbsoluteUri(URI);
    }

    /// <summary>
    /// An API error or a response without data both throw inside GetOrThrow.
    /// </summary>
    public async Task<ImmutableArray<TJson>> FilterAsync(RequestJson Input, CancellationToken Token = default)
    {
        ListResponseJson<TJson> Response = await FilterResponseAsync(Input, Token).DefaultAwait();
        ImmutableArray<TJson>? Json = GetOrThrow(Response);
        return Json ?? ImmutableArray<TJson>.Empty;
    }
    public Task<ListResponseJson<TJson>> FilterResponseAsync(RequestJson Input, CancellationToken Token = default)
    {
        System.Dynamic.ExpandoObject? ToBuild = Input?.GetContent();
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder
        .HttpPost()
        .Uri(FilterUri())
        .JsonContent(ToBuild)
        .ContentType("application/json");
        return ApiClient.GetResponseAsync<ListResponseJson<TJson>>(Builder, Token);
    }

    /// <summary>
    /// A null envelope or a null Error does nothing; otherwise the error is converted by
    /// ApiClientExceptions.Parse and thrown.
    /// </summary>
    protected void ThrowOnError(ResponseJson? Input)
    {
        var Error = Input?.Error;
        if (Error is not null)
            throw ApiClientExceptions.Parse(Error);
    }

    /// <summary>
    /// DoesNotReturn lets nullable analysis treat code after a call as unreachable.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DoesNotReturn]
    protected void ThrowUnexpectedNullResult() =>
        throw new InvalidOperationException("The result unexpectedly did not contain any data.");
    /// <summary>
    /// The error check runs first, so an error response throws the API exception even when Data is
    /// set. A null envelope or null Data throws InvalidOperationException.
    /// </summary>
    protected TData GetOrThrow<TData>(ResponseJson<TData> Input)
    {
        ThrowOnError(Input);
        TData? Result = default;
        if (Input is not null)
            Result = Input.Data;
        if (Result is null)
            ThrowUnexpectedNullResult();
        return Result;
    }
}
