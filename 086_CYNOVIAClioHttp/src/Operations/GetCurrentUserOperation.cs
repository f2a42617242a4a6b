/*
 * Fetches the current user. GetCurrentUserOperation holds the URI configuration and client and
 * hands them to a new GetCurrentUserRequest. That request's InvokeAsync sends an authenticated GET
 * to the client's shard host and wraps the raw response without parsing it. ByRequest<T> lets a
 * caller pick a JSON shape other than the operation's own type.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Serialization;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class GetCurrentUserOperation<TJson> where TJson : class
{
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    public GetCurrentUserOperation(UriConfiguration Uri, ApiClient Client)
    {
        this.Uri = Uri;
        this.Client = Client;
    }

    public GetCurrentUserRequest<TJson> ByRequest()
        => ByRequest<TJson>();

    public GetCurrentUserRequest<T> ByRequest<T>() where T : class
        => new GetCurrentUserRequest<T>(Uri, Client);
}

public class GetCurrentUserRequest<TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>
    where TJson : class
{
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// Computed once per closed TJson type, because static fields exist per generic instantiation,
    /// and then sent in every request body as the requested field list.
    /// </summary>
    private static readonly string Fields = CYNOVIA.Clio.Http.Fields.FieldExtractor.Default.Extract<TJson>();

    public GetCurrentUserRequest(UriConfiguration Uri, ApiClient Client)
    {
        this.Uri = Uri;
        this.Client = Client;
    }

    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        var Payload = RequestJson.Empty() + FieldsRequestJson.Create(Fields);
        var Request = Client.AuthenticatedRequest
            .HttpGet()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}?{Uri.QueryString}")
            .JsonContent(Payload.GetContent(), ConfiguredJsonSerializers.Http);
        var Response = await Client.AuthenticatedSender.SendAsync(Request, Token);
        return new RawApiResponse<PageItemResponseJson<TJson>>(Response);
    }
}
