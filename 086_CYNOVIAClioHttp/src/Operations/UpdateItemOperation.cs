using CYNOVIA.Clio.Entities.Json;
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
/// Update item from Clio
/// </summary>
/// <typeparam name="TKey">type of id provided to update</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once updated</typeparam>
public class UpdateItemOperation<TKey, TJson> where TJson : class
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
    public UpdateItemOperation(UriConfiguration Uri, ApiClient Client)
    {
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Update item from Clio
    /// </summary>
    /// <param name="Id"></param>
    /// <returns><see cref="UpdateItemOperationWithId{TKey, TJson}"/></returns>
    public UpdateItemOperationWithId<TKey, TJson> WithId(TKey Id)
        => WithId<TJson>(Id);

    /// <summary>
    /// Update item from Clio
    /// </summary>
    /// <param name="Id"></param>
    /// <returns>A <see cref="UpdateItemOperationWithId{TKey, TJson}"/></returns>
    public UpdateItemOperationWithId<TKey, T> WithId<T>(TKey Id) where T : class
        => new UpdateItemOperationWithId<TKey, T>(Id, Uri, Client);
}

/// <summary>
/// Update item from Clio
/// </summary>
/// <typeparam name="TKey">type of id to update</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once updated</typeparam>
public class UpdateItemOperationWithId<TKey, TJson> where TJson : class
{
    /// <summary>
    /// The id to update
    /// </summary>
    protected TKey Id { get; private set; }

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
    public UpdateItemOperationWithId(TKey Id, UriConfiguration Uri, ApiClient Client)
    {
        // The id is only kept here; nothing is sent until a request is chosen and invoked.
        this.Id = Id;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Update the item with a specific request
    /// </summary>
    /// <param name="Data">The data to provide in the request</param>
    /// <returns><see cref="UpdateItemOperationWithIdByRequest{TKey, TJson}"/></returns>
    public UpdateItemOperationWithIdByRequest<TKey, TJson> ByData(object Data)
        => ByRequest(DynamicDataRequestJson.Create(Data));

    /// <summary>
    /// Update the item with a specific request
    /// </summary>
    /// <param name="Request">The specific request to use (anonymous will map to dynamics)</param>
    /// <returns><see cref="UpdateItemOperationWithIdByRequest{TKey, TJson}"/></returns>
    public UpdateItemOperationWithIdByRequest<TKey, TJson> ByRequest(object Request)
        => ByRequest(DynamicRequestJson.Create(Request));

    /// <summary>
    /// Update the item with a specific request
    /// </summary>
    /// <param name="Request">The specific request to use</param>
    /// <returns><see cref="UpdateItemOperationWithIdByRequest{TKey, TJson}"/></returns>
    public UpdateItemOperationWithIdByRequest<TKey, TJson> ByRequest(RequestJson Request)
        => new UpdateItemOperationWithIdByRequest<TKey, TJson>(Id, Request, Uri, Client);
}

/// <summary>
/// Update item from Clio with a specific request
/// </summary>
/// <typeparam name="TKey">type of id to update</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once updated</typeparam>
public class UpdateItemOperationWithIdByRequest<TKey, TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>> where TJson : class
{
    /// <summary>
    /// Fields to be requested, satisfying the type <typeparamref name="TJson"/>
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    /// <summary>
    /// The id to update
    /// </summary>
    public TKey Id { get; private set; }

    /// <summary>
    /// The request to use
    /// </summary>
    public RequestJson Request { get; private set; }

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
    public UpdateItemOperationWithIdByRequest(TKey Id, RequestJson Request, UriConfiguration Uri, ApiClient Client)
    {
        this.Id = Id;
        this.Request = Request;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // Id filter, field selection and caller request are summed in this order, so the caller's
        // parts come last.
        RequestJson Request = RequestJson.Empty()
            + FilterRequests.Id<TKey>(Id)
            + FieldsRequestJson.Create(Fields)
            + this.Request;

        // The PATCH goes to the base path with no id in it; the item is picked only by the id
        // filter in the body.
        var Message = Client.AuthenticatedRequest
            .HttpPatch()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}?" + Uri.QueryString)
            .JsonContent(Request.GetContent(), ConfiguredJsonSerializers.Http);

        // The raw response is returned without a status check, the same as the other single-item
        // operations.
        return new RawApiResponse<PageItemResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }
}
