/*
 * Caches each matter's top-level document folder listing, keyed by matter id. It fetches one
 * listing per key of the matter cache through the shared request queue and skips null responses.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

public class MatterDocumentFolderChildrenApiCache : DictionaryApiCache<string, DocumentFolderChildrenJson>
{
    public required MatterApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<DocumentFolderChildrenJson> GetValuesAsync(ApiClient ApiClient)
    {
        return Cache.ById.Keys.ToAsyncEnumerable().ConvertAsync(x => Concurrent_Http_Requests.InvokeAsync(() => ApiClient.Document.ListAsync(x)), () => AgentConcurrency.Fragile).WhereIsNotNull();
    }

    protected override string GetId(DocumentFolderChildrenJson Input)
    {
        return Input.MatterId;
    }
}
