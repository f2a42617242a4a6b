/*
 * Finds or creates a chain of nested document folders for a matter over a REST API, and lists,
 * creates and deletes individual folders. FindOrCreate repeatedly loads the matter's folder tree
 * through ListTreeAsync and walks it one path segment at a time. At the first missing segment it
 * creates that folder with Create and starts over from a fresh tree. ListTreeAsync flattens the
 * API listing and passes it to Folderize, which rebuilds the parent–child hierarchy.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class DocumentFolderEndpoint : Endpoint
{
    /// <summary>
    /// An empty path list never sets the result, so null is returned.
    /// </summary>
    public async Task<DocumentFolderJson> FindOrCreate(long MatterId, IEnumerable<string> FolderPathList)
    {
        var FolderPaths = FolderPathList.ToImmutableList();

        DocumentFolderJson? ret = null;
        // Each pass creates at most one folder, so a path with k missing segments takes k+1
        // passes. For example, with ["A","B"] where only A exists, pass one finds A, creates B
        // under it and breaks. Pass two finds A and then B, and sets ret to B.
        while (ret == null && FolderPaths.Count > 0)
        {
            var tree = await ListTreeAsync(MatterId).DefaultAwait();

            DocumentFolderJson? found = null;

            for (int i = 0; i < FolderPaths.Count; i++)
            {
                var FolderPath = FolderPaths[i];

                var isLast = i == FolderPaths.Count - 1;

                // When sibling folders share a name, the first match in dictionary enumeration
                // order is used.
                var test = tree.Values.Where(x => x.Node.FolderName.AsText().Equals(FolderPath)).FirstOrDefault();
                if (test != null)
                {
                    found = test.Node;

                    tree = test.Children;

                    if (isLast)
                        ret = found;
                }
                else
                {
                    // On a missing first segment found is still null, so the new folder is created
                    // at the root.
                    await Create(new DocumentFolderJson()
                    {
                        MatterId = MatterId,
                        FolderName = FolderPath,
                        ParentId = found?.FolderId,
                    }).DefaultAwait();

                    break;
                }
            }
        }

        return ret;
    }

    public async Task<long?> Create(DocumentFolderJson Request)
    {
        long? ret = null;
        // A request without MatterId is never sent, and null is returned.
        if (Request.MatterId != null)
        {
            // Only name, description and parent go in the body, because the matter is part of the
            // route.
            var body = new
            {
                FolderName = Request.FolderName,
                FolderDescription = Request.FolderDescription,
                ParentId = Request.ParentId,
            };
            var relative = $"api/matters/{Request.MatterId}/folders?$expand=subdocumentfolders";
            var uri = AbsoluteUri(relative);
            ret = await ApiClient.GetJsonAsync<long?>(HttpMethod.Post, uri, body).DefaultAwait();
        }
        return ret;
    }

    public Task<bool> DeleteAsync(DocumentFolderJson DocumentFolder)
    {
        // A null folder yields two null ids, so the overload returns false without a request.
        return DeleteAsync(DocumentFolder?.MatterId, DocumentFolder?.FolderId);
    }

    public async Task<bool> DeleteAsync(long? MatterId, long? DocumentFolderId)
    {
        bool ret = false;
        if
        (
            MatterId != null &&
            DocumentFolderId != null
        )
        {
            var relative = $"api/matters/{MatterId}/folders/{DocumentFolderId}/bulk-delete";
            var uri = AbsoluteUri(relative);
            // Success means the response text is exactly "OK", and any other reply gives false.
            ret = (await ApiClient.GetJsonAsync<string>(HttpMethod.Delete, uri).DefaultAwait()).AsText().Equals("OK");
        }
        return ret;
    }

    public async IAsyncEnumerable<DocumentFolderJson> ListAsync(long? MatterId, CancellationToken Token = default)
    {
        var relative = $"api/matters/{MatterId}/folders?$expand=subdocumentfolders";
        var uri = AbsoluteUri(relative);

        var response = await ApiClient.GetUriAsync<ImmutableArray<DocumentFolderJson>?>(uri, Token).ConfigureAwait(false);

        // A null response yields no items.
        foreach (var i in response ?? [])
        {
            // Each record is copied with MatterId set from the argument, so it can be passed
            // straight to Create or DeleteAsync.
            DocumentFolderJson value = i with
            {
                MatterId = MatterId,
            };
            yield return value;
        }
    }
    public async Task<ImmutableDictionary<long, DocumentFolderTree>> ListTreeAsync(long? MatterId, CancellationToken Token = default)
    {
        var list = await ListAsync(MatterId, Token).ToListAsync(Token).DefaultAwait();

        var ret = Folderize(list);

        return ret;
    }

    private ImmutableDictionary<long, DocumentFolderTree> Folderize(IEnumerable<DocumentFolderJson> Source)
    {
        // ToImmutableDictionary throws if two folders share a FolderId.
        var list = Source.ToImmutableDictionary(x => x.FolderId);

        var ret = Folderize(list, null);

        return ret;
    }

    private ImmutableDictionary<long, DocumentFolderTree> Folderize(ImmutableDictionary<long, DocumentFolderJson> Source, DocumentFolderJson? Parent)
    {
        var dict = ImmutableDictionary<long, DocumentFolderTree>.Empty;

        // With a null Parent this selects folders whose ParentId is null, which are the roots. A
        // folder whose parent id is absent from the list is never reached. Each level scans every
        // folder, so the work grows with the square of the folder count.
        foreach (var i in Source.Values.Where(x => x.ParentId == Parent?.FolderId).ToList())
        {
            var children = Folderize(Source, i);
            var value = new DocumentFolderTree()
            {
                Node = i,
                Children = children,
            };
            dict = dict.SetItem(value.Node.FolderId, value);
        }

        return dict;
    }
}
