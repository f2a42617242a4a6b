/*
 * Lists, downloads and version-lists the documents of a matter. ListAsync reads a folder's
 * children and stamps each file and folder with the requested matter and folder ids. Downloads
 * take two steps: a QuickSender request resolves a download URL, and then DefaultSender fetches
 * that URL through the document download builder into a temporary file. Version lists go through
 * the GraphQL client instead of a REST path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Pelvato;

public class DocumentEndpoint : Endpoint
{
    public Task<DocumentFolderChildrenJson> ListAsync(string MatterId, CancellationToken Token = default)
    {
        // A null folder id lists the matter's root folder.
        return ListAsync(MatterId, null, Token);
    }

    public async Task<DocumentFolderChildrenJson> ListAsync(string MatterId, string FolderId, CancellationToken Token = default)
    {
        // Blank ids are filtered out before joining, so a null FolderId leaves only the matter id
        // in the path.
        var folderPath = new string[] { MatterId, FolderId }.WhereIsNotBlank().JoinPathWeb();
        var uriString = FirmUri(Strings.DocumentsArea(), Strings.PathSeparator() + folderPath + Strings.PathSeparator());
        var children = await this.AcceptJsonAsync<DocumentFolderChildrenJson>(ApiClient.DefaultSender, uriString, Token).DefaultAwait();
        return new DocumentFolderChildrenJson {
            MatterId = MatterId,
            ParentFolderId = FolderId,
            Files = (children?.Files).EmptyIfNull().Select(WithFileParent).ToImmutableArray(),
            Folders = (children?.Folders).EmptyIfNull().Select(WithFolderParent).ToImmutableArray()
        };

        // Captures the outer ids; when listing the root, ParentFolderId is stored as null.
        DocumentFileItemJson WithFileParent(DocumentFileItemJson x)
        {
            return x with {
                MatterId = MatterId,
                ParentFolderId = FolderId
            };
        }

        DocumentFolderItemJson WithFolderParent(DocumentFolderItemJson x)
        {
            return x with {
                MatterId = MatterId,
                ParentFolderId = FolderId
            };
        }
    }

    public Task<TemporaryFile> DownloadDocumentAsync(string MatterId, string DocumentId, CancellationToken Token = default)
    {
        // The null version id concatenates as empty in the download URL path.
        return DownloadVersionAsync(MatterId, DocumentId, null, Token);
    }

    public async Task<TemporaryFile> DownloadVersionAsync(string MatterId, string DocumentId, string DocumentVersionId, CancellationToken Token = default)
    {
        TemporaryFile ret = null;

        var downloadUri = (await GetDownloadUriAsync(MatterId, DocumentId, DocumentVersionId, Token).DefaultAwait())?.DownloadUrl;
        // Returns null, with no download, when the URL lookup was skipped for blank ids or gave a
        // null or blank URL.
        if (downloadUri is not null && downloadUri.IsNotBlank())
        {
            IHttpRequestMessageBuilder message = ApiClient.DocumentDownloadBuilder.Uri(downloadUri);
            // Sends the request first, then reads the response body into a temporary file.
            ret = await (await ApiClient.DefaultSender.SendAsync(message, Token).DefaultAwait()).ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
        }

        return ret;
    }

    protected async Task<DownloadUrlJson> GetDownloadUriAsync(string MatterId, string DocumentId, string DocumentVersionId, CancellationToken Token = default)
    {
        // The URI is built even for blank ids but is requested only when both the matter id and
        // the document id are present.
        string uriString = FirmUri(Strings.DocumentFilesArea(), Strings.PathSeparator() + MatterId + Strings.PathSeparator() + DocumentId + Strings.DocumentVersionSegment() + DocumentVersionId);
        DownloadUrlJson ret = null;
        if (MatterId.IsNotBlank() && DocumentId.IsNotBlank())
        {
            ret = await this.AcceptJsonAsync<DownloadUrlJson>(ApiClient.QuickSender, uriString, Token).DefaultAwait();
        }

        return ret;
    }

    public async Task<DocumentFileVersionsJson> ListVersionsAsync(string MatterId, string DocumentId, CancellationToken Token = default)
    {
        // The matter id and document id travel as one nested input object under a single parameter
        // key.
        var query = new GraphqlRequestJson {
            OperationName = Strings.DocumentVersionsOperation(),
            Parameters = new Dictionary<string, object> {
                { Strings.DocumentVersionsInputKey(), new Dictionary<string, object> { { Strings.MatterIdKey(), MatterId }, { Strings.DocumentIdKey(), DocumentId } } }
            },
            Query = Strings.DocumentVersionsQuery()
        };

        var response = await ApiClient.Graphql.GetDataAsync<DocumentFileVersionsJson>(query, Token).DefaultAwait();
        // Unwraps the response envelope and then its data; a null at any level yields null.
        return response?.Data?.Data;
    }
}
