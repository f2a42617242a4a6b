using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;
using System;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// Get page of items from Clio
/// </summary>
/// <typeparam name="TKey">type of key to be used to jump to page (eg where clause or by url)</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items on the page</typeparam>
/// <remarks>Created from the <see cref="ApiClient" /> <see cref="IApiClient.GetPage{TKey, TJson}()"></see></remarks>
public class GetPageOperation<TKey, TJson> where TJson : class
{
    /// <summary>
    /// The URI to use
    /// </summary>
    public UriConfiguration Uri { get; }

    /// <summary>
    /// The API client
    /// </summary>
    protected ApiClient Client { get; }

    /// <summary>
    /// ctor
    /// </summary>
    public GetPageOperation(UriConfiguration Uri, ApiClient Client)
    {
        // Uri and client are shared by every filter and URL operation created from this instance.
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Get page of items from Clio
    /// </summary>
    /// <param name="Filter">The filter to use</param>
    /// <returns><see cref="GetPageOperationByFilter{TJson}"/></returns>
    public GetPageOperationByFilter<TJson> ByFilter(object Filter = null)
        => ByFilter<TJson>(Filter);

    /// <summary>
    /// Get page of items from Clio
    /// </summary>
    /// <param name="Filter">The filter to use</param>
    /// <returns>A <see cref="GetPageOperationByFilter{TJson}"/></returns>
    public GetPageOperationByFilter<T> ByFilter<T>(object Filter = null) where T : class
        => new GetPageOperationByFilter<T>(Filter, Uri, Client);

    /// <summary>
    /// Get page of items from Clio
    /// </summary>
    /// <param name="Url">The URL (from the <see cref="ApiResponseHeaders.NextPageUrl"/> or <see cref="ApiResponseHeaders.PreviousPageUrl"/> of <see cref="ApiResponseHeaders"/>);</param>
    /// <returns><see cref="GetPageOperationByUrl{TJson}"/></returns>
    public GetPageOperationByUrl<TJson> ByUrl(string Url)
        => ByUrl<TJson>(Url);

    /// <summary>
    /// Get a page of items from Clio
    /// </summary>
    /// <param name="Url">The URL (from the <see cref="ApiResponseHeaders.NextPageUrl"/> or <see cref="ApiResponseHeaders.PreviousPageUrl"/> of <see cref="ApiResponseHeaders"/>);</param>
    /// <returns>A <see cref="GetPageOperationByUrl{TJson}"/></returns>
    public GetPageOperationByUrl<T> ByUrl<T>(string Url) where T : class
        => new GetPageOperationByUrl<T>(Url, Uri, Client);
}

/// <summary>
/// Get page of items from Clio
/// </summary>
/// <typeparam name="TJson">The JSON to use to decode items on the page</typeparam>
/// <remarks>The fields to return are extracted from <typeparamref name="TJson"/> using <see cref="FieldsRequestJson"/> <see cref="FieldExtractor"/></remarks>
public class GetPageOperationByFilter<TJson> : IRequest<RawApiResponse<PageListResponseJson<TJson>>> where TJson : class
{
    /// <summary>
    /// Fields to be requested, satisfying the type <typeparamref name="TJson"/>
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    /// <summary>
    /// The filter to use
    /// </summary>
    protected object Filter { get; private set; }

    /// <summary>
    /// The URI to use
    /// </summary>
    protected UriConfiguration Uri { get; private set; }

    /// <summary>
    /// The API client
    /// </summary>
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// ctor
    /// </summary>
    public GetPageOperationByFilter(object Filter, UriConfiguration Uri, ApiClient Client)
    {
        this.Filter = Filter;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageListResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // Apply the default filters
        RequestJson Request = RequestJson.Empty()
            + FieldsRequestJson.Create(Fields)
            + DynamicRequestJson.Create(Filter, Uri.DefaultFilters);

        // The base path is used with no id, so the service returns a list page and the response
        // decodes as PageListResponseJson.
        var Message = Client.AuthenticatedRequest
            .HttpGet()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}?" + Uri.QueryString)
            .JsonContent(Request.GetContent(), ConfiguredJsonSerializers.Http);

        // No paging is done here; the next and previous links in the response headers feed ByUrl
        // for further pages.
        return new RawApiResponse<PageListResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }
}

/// <summary>
/// Get page of items from Clio
/// </summary>
/// <typeparam name="TJson">The JSON to use to decode items on the page</typeparam>
/// <remarks>The fields to return are extracted from <typeparamref name="TJson"/> using <see cref="FieldsRequestJson"/> <see cref="FieldExtractor"/></remarks>
public class GetPageOperationByUrl<TJson> : IRequest<RawApiResponse<PageListResponseJson<TJson>>> where TJson : class
{
    /// <summary>
    /// The URL to use
    /// </summary>
    public string Url { get; private set; }

    /// <summary>
    /// The URI to use
    /// </summary>
    protected UriConfiguration Uri { get; private set; }

    /// <summary>
    /// The API client
    /// </summary>
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// ctor
    /// </summary>
    public GetPageOperationByUrl(string Url, UriConfiguration Uri, ApiClient Client)
    {
        this.Url = Url;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageListResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // The paging URL is used exactly as given, with no field selection, default filters or
        // query string added, because it already carries the state of the earlier request.
        var Message = Client.AuthenticatedRequest
            .HttpGet()
            .Uri(Url);

        // TJson only decides how the page is decoded here; no fields are requested from it, so it
        // should match the type used for the first page.
        return new RawApiResponse<PageListResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }
}
