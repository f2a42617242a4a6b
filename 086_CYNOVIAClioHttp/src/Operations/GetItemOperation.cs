using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;
using System.Dynamic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// Get item from Clio
/// </summary>
/// <typeparam name="TKey">type of id used to get via</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once returned</typeparam>
/// <remarks>Created from the <see cref="GetPageOperation{TJson}"/></remarks>
public class GetItemOperation<TKey, TJson> where TJson : class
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
    public GetItemOperation(UriConfiguration Uri, ApiClient Client)
    {
        // Uri and client are handed unchanged to each WithId result.
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Get item from Clio
    /// </summary>
    /// <param name="Id"></param>
    /// <returns><see cref="GetItemOperationWithId{TKey, TJson}"/></returns>
    public GetItemOperationWithId<TKey, TJson> WithId(TKey Id)
        => WithId<TJson>(Id);

    /// <summary>
    /// Get item from Clio
    /// </summary>
    /// <param name="Id"></param>
    /// <returns>A <see cref="GetItemOperationWithId{TKey, TJson}"/></returns>
    public GetItemOperationWithId<TKey, T> WithId<T>(TKey Id) where T : class
        => new GetItemOperationWithId<TKey, T>(Id, Uri, Client);
}

/// <summary>
/// Get item from Clio
/// </summary>
/// <typeparam name="TKey">type of id used to get via</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once returned</typeparam>
/// <remarks>The fields to return are extracted from <typeparamref name="TJson"/> using <see cref="FieldsRequestJson"/> <see cref="FieldExtractor"/></remarks>
public class GetItemOperationWithId<TKey, TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>> where TJson : class
{
    /// <summary>
    /// Fields to be requested, satisfying the type <typeparamref name="TJson"/>
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    /// <summary>
    /// The id to get item with
    /// </summary>
    public TKey Id { get; private set; }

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
    public GetItemOperationWithId(TKey Id, UriConfiguration Uri, ApiClient Client)
    {
        this.Id = Id;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Get the URL that will be invoked to retrive the asset
    /// </summary>
    /// <returns>URL that will be invoked</returns>
    public string GetViewUrl()
        => $"https://{Client.Shard.HostName}{Uri.Base}/{Id}?fields={Fields}&" + Uri.QueryString;

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // Apply the default filters
        RequestJson Request = RequestJson.Empty()
            + FieldsRequestJson.Create(Fields)
            + Uri.DefaultFilters;

        // Default filters from the URI configuration are added after the fields, so every fetch by
        // id is narrowed by them as well.
        var Message = Client.AuthenticatedRequest
            .HttpGet()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}/{Id}?" + Uri.QueryString)
            .JsonContent(Request.GetContent(), ConfiguredJsonSerializers.Http);

        // The body of a GET is sent as JSON content, so the sender must pass content on GET
        // requests for fields and filters to reach the service.
        return new RawApiResponse<PageItemResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }
}
