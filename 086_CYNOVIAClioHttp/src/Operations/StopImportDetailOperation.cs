/*
 * Stops an import detail by id. The operation class keeps the URI configuration and client and
 * makes a fresh request for each id. InvokeAsync issues an authenticated, bodiless PATCH to
 * {Base}/{Id}/stop and wraps the raw response without parsing it. ById<T> allows a JSON shape
 * other than the operation's type.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class StopImportDetailOperation<TJson> where TJson : class
{
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    public StopImportDetailOperation(UriConfiguration Uri, ApiClient Client)
    {
        this.Uri = Uri;
        this.Client = Client;
    }

    public StopImportDetailRequest<TJson> ById(long Id)
        => ById<TJson>(Id);

    public StopImportDetailRequest<T> ById<T>(long Id) where T : class
        => new StopImportDetailRequest<T>(Id, Uri, Client);
}

public class StopImportDetailRequest<TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>
    where TJson : class
{
    protected long Id { get; private set; }
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    public StopImportDetailRequest(long Id, UriConfiguration Uri, ApiClient Client)
    {
        this.Id = Id;
        this.Uri = Uri;
        this.Client = Client;
    }

    /// <summary>
    /// Computed once per closed TJson and sent as the fields query parameter, before the configured
    /// query string.
    /// </summary>
    private static readonly string Fields = CYNOVIA.Clio.Http.Fields.FieldExtractor.Default.Extract<TJson>();

    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        var Request = Client.AuthenticatedRequest
            .HttpPatch()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}/{Id}/stop?fields={Fields}&{Uri.QueryString}");
        var Response = await Client.AuthenticatedSender.SendAsync(Request, Token);
        return new RawApiResponse<PageItemResponseJson<TJson>>(Response);
    }
}
