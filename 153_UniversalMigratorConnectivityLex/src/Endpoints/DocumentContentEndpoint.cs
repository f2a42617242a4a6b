using System.Net.Http;

using UniversalMigrator.Connectivity.LexWorkplace.Requests;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

/// <summary>
/// Endpoint that lists the document contents of the firm, of a matter or of one document folder by its id.
/// </summary>
public class DocumentContentEndpoint : Endpoint
{
    /// <summary>
    /// The firm's own library: as with the firm root folder, the firm is listed as matter 0.
    /// </summary>
    public Task<DocumentContentDataJson?> ListFirmAsync(CancellationToken Token = default)
    {
        return ListMatterAsync(0, Token);
    }

    /// <summary>
    /// The contents of one matter.
    /// </summary>
    public Task<DocumentContentDataJson?> ListMatterAsync(long MatterId, CancellationToken Token = default)
    {
        return ListAsync((ApiFields.MatterIdField, $"{MatterId}"), Token);
    }

    /// <summary>
    /// The contents of one document folder, by the folder's id.
    /// </summary>
    public Task<DocumentContentDataJson?> ListDocumentFolderAsync(long FolderId, CancellationToken Token = default)
    {
        return ListAsync((ApiFields.FolderIdField, $"{FolderId}"), Token);
    }

    private async Task<DocumentContentDataJson?> ListAsync((string Key, string Value) Query, CancellationToken Token)
    {
        string Uri = ApiClient.Shard.ApiHost.AbsoluteUri(ApiPaths.DocumentContentGetPath, [Query]);

        IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri)
            ;

        return await AcceptItemResponseAsync<DocumentContentDataJson>(ApiClient.DefaultSender, Request, Token)
            .AsDataAsync()
            .DefaultAwait()
            ;
    }
}
