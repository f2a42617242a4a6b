/*
 * Downloads one version of a document in two steps. First a GET asks the API for the version's
 * download URL, passing the document id and version id as fields. DownloadAsync then hands that
 * URL to DownloadUriAsync, which gives a temporary file or null.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

using System.Net.Http;

using UniversalMigrator.Connectivity.LexWorkplace.Requests;

public class DocumentFileVersionEndpoint : Endpoint
{
    public async Task<TemporaryFile?> DownloadAsync(long? DocumentId, string? VersionId, CancellationToken Token = default)
    {
        DocumentVersionDownloadJson? DownloadUriData = await GetDownloadUriAsync(DocumentId, VersionId, Token)
            .DefaultAwait()
            ;

        // The URL passed on is null when no download data came back.
        return await DownloadUriAsync(DownloadUriData?.Url, Token)
            .DefaultAwait()
            ;
    }

    public async Task<ItemResponseJson<DocumentVersionDownloadJson>> GetDownloadUriResponseAsync(long? DocumentId, string? VersionId, CancellationToken Token = default)
    {
        ItemResponseJson<DocumentVersionDownloadJson>? Retval = null;

        // Without a document id or a non-blank version id, no request is made and the reply stays
        // null. GetDownloadUriAsync and DownloadAsync then carry that null on, so the download is
        // given a null URL.
        if (DocumentId != null && VersionId.IsNotBlank())
        {
            string Uri = ApiClient.Shard.ApiHost.AbsoluteUri(ApiPaths.DocumentVersionDownloadGetPath, [
                (ApiFields.DocumentIdField, $"{DocumentId}"),
                (ApiFields.DocumentVersionIdField, VersionId ?? String.Empty),
            ]);

            IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder
                .HttpGet()
                .Uri(Uri)
                ;

            Retval = await AcceptItemResponseAsync<DocumentVersionDownloadJson>(ApiClient.DefaultSender, Request, Token)
                .DefaultAwait()
                ;
        }

        return Retval;
    }

    public Task<DocumentVersionDownloadJson?> GetDownloadUriAsync(long? DocumentId, string? VersionId, CancellationToken Token = default)
    {
        return GetDownloadUriResponseAsync(DocumentId, VersionId, Token).AsDataAsync();
    }
}
