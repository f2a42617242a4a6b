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
/// Delete item from Clio
/// </summary>
/// <typeparam name="TKey">type of id provided to delete</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once deleted</typeparam>
public class DeleteItemOperation<TKey, TJson> where TJson : class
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
    public DeleteItemOperation(UriConfiguration Uri, ApiClient Client)
    {
        // Uri and client are passed on to every WithId result, so all deletes built here share one
        // base path.
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Delete item from Clio
    /// </summary>
    /// <param name="Id"></param>
    /// <returns><see cref="DeleteItemOperationWithId{TKey, TJson}"/></returns>
    public DeleteItemOperationWithId<TKey, TJson> WithId(TKey Id)
        => WithId<TJson>(Id);

    /// <summary>
    /// Delete item from Clio
    /// </summary>
    /// <param name="Id"></param>
    /// <returns>A <see cref="DeleteItemOperationWithId{TKey, TJson}"/></returns>
    public DeleteItemOperationWithId<TKey, T> WithId<T>(TKey Id) where T : class
        => new DeleteItemOperationWithId<TKey, T>(Id, Uri, Client);
}

/// <summary>
/// Delete item from Clio
/// </summary>
/// <typeparam name="TKey">type of id provided</typeparam>
/// <typeparam name="TJson">The JSON to use to decode items once deleted</typeparam>
/// <remarks>The fields to return are extracted from <typeparamref name="TJson"/> using <see cref="FieldsRequestJson"/> <see cref="FieldExtractor"/></remarks>
public class DeleteItemOperationWithId<TKey, TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>> where TJson : class
{
    /// <summary>
    /// Fields to be requested, satisfying the type <typeparamref name="TJson"/>
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    /// <summary>
    /// The id to delete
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
    public DeleteItemOperationWithId(TKey Id, UriConfiguration Uri, ApiClient Client)
    {
        this.Id = Id;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // A delete sends only the field selection, so the response body holds just the fields that
        // TJson needs.
        RequestJson Request = RequestJson.Empty() + FieldsRequestJson.Create(Fields);

        // The id is formatted into the path with its default string form, so TKey must render as
        // the value the service expects in a URL.
        var Message = Client.AuthenticatedRequest
            .HttpDelete()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}/{Id}?" + Uri.QueryString)
            .JsonContent(Request.GetContent(), ConfiguredJsonSerializers.Http);

        // No status check is made here; a missing id comes back as a failed raw response rather
        // than an exception.
        return new RawApiResponse<PageItemResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }
}
