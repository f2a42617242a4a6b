/*
 * Lists the document files of each folder in the document-folder cache. It makes one request per
 * folder, passing that folder's MatterId and FolderId, and flattens the per-folder lists into one
 * stream.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;



public class FolderDocumentApiCache
    : ApiCache<long, DocumentFileJson>
{
    public required DocumentFolderApiCache Cache { protected get; init; }


    protected override IAsyncEnumerable<DocumentFileJson> GetValuesAsync(ApiClient ApiClient)
    {
        return this.Cache.SafeValues
            .ToAsyncEnumerable()
                .ConvertAsync(
                    async x => await ApiClient.DocumentFile
                        .ListAsync(
                            MatterId: x.MatterId,
                            FolderId: x.FolderId
                        )
                            .ToListAsync()
                            .DefaultAwait(),
                    () => AgentConcurrency.WebRequests
                )
            .SelectMany()
        ;
    }
}
