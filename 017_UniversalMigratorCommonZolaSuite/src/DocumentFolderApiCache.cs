/*
 * Lists the document folders of each matter in the matter-summary cache. It sends one folder-list
 * request per MatterId and merges the per-matter result streams, with concurrency taken from
 * AgentConcurrency.WebRequests.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;



public class DocumentFolderApiCache
    : ApiCache<long, DocumentFolderJson>
{
    public required MatterSummaryApiCache Cache { protected get; init; }


    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient)
    {
        return this.Cache.SafeValues
            .ToAsyncEnumerable()
                .Select(x => ApiClient.DocumentFolder.ListAsync(x.MatterId))
                    .MergeAsync(
                        () => AgentConcurrency.WebRequests
                    );
    }
}
