/*
 * Downloads the binary content of a case document file into a TemporaryFile in two steps: an
 * authenticated GET on the file's download path yields a location, and the content is then fetched
 * from that location. A null result means no request was made.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseDocumentFileBlobEndpoint : BlobEndpoint
{
    public async Task<TemporaryFile?> DownloadAsync(CaseDocumentFileJson? Input, CancellationToken Token = default)
    {
        TemporaryFile? Output = null;

        if ( Input is CaseDocumentFileJson File )
        {
            // Only files whose download status is Completed are fetched; a null input, missing
            // attributes or any other status returns null.
            if ( File.Attributes?.Download_Status == CaseDocumentFileJsonDownloadStatus.Completed )
            {
                Output = await DownloadFileAsync(File.Id, Token);
            }
        }

        return Output;
    }

    public async Task<TemporaryFile?> DownloadFileAsync(string CaseDocumentFileId, CancellationToken Token = default)
    {
        TemporaryFile? Output = null;

        if ( CaseDocumentFileId.IsNotBlank() )
        {
            var Url = AbsoluteUri($"4/case_document_files/{CaseDocumentFileId}/download");
            var Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Url);
            var Location = await GetDownloadUriAsync(Builder, Token);

            Output = await DownloadContentAsync(Location, Token);
        }

        return Output;
    }
}
