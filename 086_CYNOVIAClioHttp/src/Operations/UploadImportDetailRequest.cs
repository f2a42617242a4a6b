/*
 * Sends an import detail upload as an authenticated multipart POST and wraps the raw reply as a
 * page item of TJson.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Uris;
using System.Net.Http;

namespace CYNOVIA.Clio.Http.Operations;

public class UploadImportDetailRequest<TJson> : IRequest<RawApiResponse<PageItemResponseJson<TJson>>>
where TJson : class
{

    protected ImportDetailRequest Data { get; private set; }
    protected UriConfiguration Uri { get; private set; }
    protected ApiClient Client { get; private set; }

    /// <summary>
    /// Computed once for each closed TJson type, as static fields of generic classes are, and sent
    /// as the fields query parameter.
    /// </summary>
    static readonly string Fields = FieldExtractor.Default.Extract<TJson>();

    public UploadImportDetailRequest(ImportDetailRequest Data, UriConfiguration Uri, ApiClient Client)
    {
        this.Data = Data;
        this.Uri = Uri;
        this.Client = Client;
    }

    public async Task<RawApiResponse<PageItemResponseJson<TJson>>> InvokeAsync(CancellationToken Token = default)
    {
        // The host comes from the client's shard, followed by the base path, the fields list and
        // the configured query string. The body comes from a factory that calls
        // Data.ToMultipartContent.
        var Request = Client.AuthenticatedRequest
            .HttpPost()
            .Uri($"https://{Client.Shard.HostName}{Uri.Base}?fields={Fields}&{Uri.QueryString}")
            .MultiPartContent(() => Data.ToMultipartContent());

        return new(await Client.AuthenticatedSender.SendAsync(Request, Token));
    }
}
