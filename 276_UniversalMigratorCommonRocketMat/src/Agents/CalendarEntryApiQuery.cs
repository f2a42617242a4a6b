/*
 * Fetches calendar entries by splitting the computed date range with GetYears(1) and sending one
 * list request for each user and each range piece. It then merges the result streams and drops
 * repeated entries. Users and DateRange must both be set at init.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class CalendarEntryApiQuery : ApiQuery<CalendarEntryJson>
{
    public required UserApiCache Users { protected get; init; }

    public required Include_CalendarEntry_DateRange DateRange { protected get; init; }

    protected override async IAsyncEnumerable<CalendarEntryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var Ranges = DateRange
            .DateRange_Computed()
            .GetYears(1)
            .Select(x => new CalendarEntryListRequest
            {
                DateFrom = x.From,
                DateTill = x.Till,
                UserIds = ImmutableArray<long>.Empty
            })
            .ToList();

        // Pairs every user with every range piece and narrows each copied request to that one user
        // id; for example, 3 users and 2 pieces give 6 requests.
        var Query = Users.SafeValues.SelectMany(x => Ranges, (x, y) => (User: x, Range: y)).Select(x => x.Range with { UserIds = ImmutableArray.Create(x.User.Id) }).Select(x => ApiClient.CalendarEntry.ListAsync(x, null, default));

        // An entry can come back for several users, so DistinctBy on Id keeps only the first copy
        // seen.
        await foreach (var Item in Query.MergeAsync(Concurrent_Http_Requests, () => AgentConcurrency.Fragile).DistinctBy(x => x.Id).DefaultAwait())
        {
            yield return Item;
        }
    }
}
