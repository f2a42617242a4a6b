/*
 * Lists all booth summaries in one call and yields them one at a time; a null list yields nothing.
 */
using System.Collections.Generic;
using System.Collections.Immutable;

using UniversalMigrator.Connectivity.VFairs;

namespace UniversalMigrator.Common.VFairs.Caching;


public class BoothSummaryApiQuery : ApiQuery<BoothSummaryJson>
{
    protected override async IAsyncEnumerable<BoothSummaryJson> GetValuesAsync(ApiClient ApiClient, GetCurrentUserJson User, CancellationToken Token)
    {
        // The whole list is awaited before the first item is yielded.
        var Booths = await ApiClient.Booths.ListAsync(Token);

        foreach (var Value in Booths.EmptyIfNull())
        {
            yield return Value;
        }
    }
}
