/*
 * Downloads a case photo into a temporary file. It builds the photo's download address from its
 * id, sends an authenticated GET to resolve the download URI, then fetches that content. A blank
 * or missing id sends no request and yields null.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.CasePeer;

public class CasePhotoBlobEndpoint : BlobEndpoint
{
    /// <summary>
    /// The path around a photo id, laid out as the document file download path:
    /// "4/case_photos/{id}/download".
    /// </summary>
    const string Id_Placeholder = "4/case_photos/";
    const string Download_Placeholder = "/download";

    /// <summary>
    /// A null photo gives a null id, so this overload also returns null.
    /// </summary>
    public async Task<TemporaryFile?> DownloadAsync(CasePhotoJson? Input, CancellationToken Token = default) => await DownloadAsync(Input?.Id, Token).DefaultAwait();

    public async Task<TemporaryFile?> DownloadAsync(string? CasePhotoId, CancellationToken Token = default)
    {
        TemporaryFile? Result = default;
        if (CasePhotoId.IsNotBlank())
        {
            // For id 123 the relative path is 4/case_photos/123/download, made absolute with no
            // query parameters.
            string Url = AbsoluteUri($"{Id_Placeholder}{CasePhotoId}{Download_Placeholder}", (IEnumerable<(string Key, string Value)>?)null);
            var Request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Url);
            var Uri = await GetDownloadUriAsync(Request, Token).DefaultAwait();
            Result = await DownloadContentAsync(Uri, Token).DefaultAwait();
        }

        return Result;
    }
}
