using System;
using System.Threading.Tasks;
using System.Threading;
using CYNOVIA.Clio.Entities.Json;
using System.Net.Http;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Fields;
using System.Dynamic;
using CYNOVIA.Clio.Http.Serialization.Converters;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// An operation to create an item by request
/// </summary>
/// <typeparam name="TJson">type of JSON</typeparam>
/// <remarks>The fields to return are extracted from <typeparamref name="TJson"/> using <see cref="FieldsRequestJson"/> <see cref="FieldExtractor"/></remarks>
public class AddItemOperationByRequest<TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>> where TJson : class
{
    /// <summary>
    /// Fields to be requested, satisfying the type <typeparamref name="TJson"/>
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    /// <summary>
    /// Request JSON
    /// </summary>
    public RequestJson Request { get; private set; }

    /// <summary>
    /// The URI to operate on
    /// </summary>
    protected UriConfiguration Uri { get; private set; }

    /// <summary>
    /// The API client to operate on
    /// </summary>
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// ctor
    /// </summary>
    public AddItemOperationByRequest(RequestJson Request, UriConfiguration Uri, ApiClient Client)
    {
        this.Request = Request;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <inheritdoc/>
    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // The fields selection goes in before the caller's request, so if the request adds its own
        // fields entry, it is the later term in this sum.
        RequestJson Request = RequestJson.Empty() + FieldsRequestJson.Create(Fields) + this.Request;

        // The host comes from the client's shard on every call, so one operation instance follows
        // the shard its client holds when invoked.
        var Message = Client.AuthenticatedRequest
            .HttpPost()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}?"+Uri.QueryString)
            .JsonContent(Request.GetContent(),ConfiguredJsonSerializers.Http);

        // The raw response is wrapped without a status check; callers inspect success and decode
        // the body themselves.
        return new RawApiResponse<PageItemResponseJson<TJson>>(await Client.AuthenticatedSender.SendAsync(Message, Token));
    }
}
