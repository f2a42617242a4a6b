/*
 * Downloads the content of one version of a case document file into a TemporaryFile, first
 * resolving a download location from the version's authenticated download path and then fetching
 * the content from it.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseDocumentFileVersionBlobEndpoint : BlobEndpoint
{
    public async Task<TemporaryFile?> DownloadAsync(CaseDocumentFileVersionJson Input, CancellationToken Token = default)
    {
        TemporaryFile? Output = null;

        if ( Input is CaseDocumentFileVersionJson File )
        {
            // The parent document id comes from the Case_Document relationship; without it no
            // request is made and null is returned.
            if ( File.Relationships?.Case_Document?.Data?.Id is string x )
            {
                Output = await DownloadVersionAsync(x, File.Id, Token);
            }
        }

        return Output;
    }

    public async Task<TemporaryFile?> DownloadVersionAsync(string CaseDocumentFileId, string CaseDocumentFileVersionId, CancellationToken Token = default)
    {
        TemporaryFile? Output = null;

        // Both ids must pass IsNotBlank, since each forms a segment of the download path.
        if ( CaseDocumentFileId.IsNotBlank() && CaseDocumentFileVersionId.IsNotBlank() )
        {
            var Url = AbsoluteUri($"4/case_document_files/{CaseDocumentFileId}/case_document_file_versions/{CaseDocumentFileVersionId}/download");
            var Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Url);
            var Location = await GetDownloadUriAsync(Builder, Token);

            Output = await DownloadContentAsync(Location, Token);
        }

        return Output;
    }
}
