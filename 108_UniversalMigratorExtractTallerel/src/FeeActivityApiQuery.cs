/*
 * Yields fee activity entries for every project key in the shared project cache, awaiting one
 * complete list per project before yielding that list's entries.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class FeeActivityApiQuery : ApiQuery<FlatFeeEntryJson> {
    public required ProjectIdApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<FlatFeeEntryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {
        // Projects are requested one at a time in the cache's enumeration order, so the output
        // stays grouped by project.
        foreach (var Entry in Cache.ByIds)
            foreach (var X in ((IEnumerable<FlatFeeEntryJson>)await ApiClient.FeeActivity.ListAsync(Entry.Key, Token).DefaultAwait()).EmptyIfNull())
                yield return X;
    }
}
