/*
 * Lists notes for every cached matter. It opens one note listing per matter id and merges those
 * streams into one, limited by the fragile concurrency setting.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

public class MatterNoteApiQuery : ApiQuery<MatterNoteJson>
{
    public required MatterApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<MatterNoteJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
        => Cache
            .SafeValues
            .Select(x => ApiClient
                .ListMatterNote(x.Id)
                .ListAsync(default))
            .MergeAsync(
                () => AgentConcurrency.Fragile);
}
