/*
 * Lists document files by MatterId alone for each matter in the matter-summary cache. Each
 * matter's listing is buffered into a list, and all lists are flattened into one stream.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;



public class MatterDocumentApiCache
    : ApiCache<long, DocumentFileJson>
{
    public required MatterSummaryApiCache Cache { protected get; init; }


    protected override IAsyncEnumerable<DocumentFileJson> GetValuesAsync(ApiClient ApiClient)
    {
        return this.Cache.SafeValues
            .ToAsyncEnumerable()
                .ConvertAsync(
                    async x => await ApiClient.DocumentFile
                        .ListAsync(x.MatterId)
                            .ToListAsync()
                            .DefaultAwait(),
                    () => AgentConcurrency.WebRequests
                )
            .SelectMany()
        ;
    }
}
