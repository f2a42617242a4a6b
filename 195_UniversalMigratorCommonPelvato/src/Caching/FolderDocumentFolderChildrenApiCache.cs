/*
 * Caches the children of nested document folders, keyed by parent folder id, by walking the folder
 * tree one level at a time. The walk starts from the folders listed in the matter-level cache's
 * values. Each folder's children are fetched through the shared request queue, and the loop
 * repeats with the subfolders found until a level has none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Extensions;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class FolderDocumentFolderChildrenApiCache : DictionaryApiCache<string, DocumentFolderChildrenJson>
{
    public required MatterDocumentFolderChildrenApiCache Cache { protected get; init; }

    protected override string GetId(DocumentFolderChildrenJson Input)
    {
        return Input.ParentFolderId;
    }

    protected override async IAsyncEnumerable<DocumentFolderChildrenJson> GetValuesAsync(ApiClient ApiClient)
    {
        var Folders = Cache.SafeValues.SelectMany(x => x.Folders.EmptyIfNull()).OrderByDescending(x => x.Id).ToList();

        while (Folders.Count > 0)
        {
            var NestedFolders = new List<DocumentFolderItemJson>();

            // Null responses are dropped, so a folder whose listing comes back null adds no
            // subfolders to the next level.
            await foreach (var Result in Folders.ToAsyncEnumerable().ConvertAsync(x => Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Document.ListAsync(x.MatterId, x.Id)), () => AgentConcurrency.Fragile).WhereIsNotNull().DefaultAwait())
            {
                NestedFolders.AddRange(Result.Folders.EmptyIfNull());

                yield return Result;
            }

            Folders = NestedFolders.OrderByDescending(x => x.Id).ToList();
        }
    }
}
