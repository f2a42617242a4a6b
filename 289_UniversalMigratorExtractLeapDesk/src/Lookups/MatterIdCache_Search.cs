/*
 * Yields the matter ids to extract. When the id filter is enabled, it yields that single id.
 * Otherwise it yields the distinct non-blank matter guids from the resync package data, plus
 * searched ids not already among them when search inclusion is enabled. Active is only filled once
 * GetValuesAsync runs.
 */
#nullable enable
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Logging;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterIdCache_Search : DictionaryApiCache<string, string>
{
    public required ResyncPackageCache Cache { protected get; init; }
    public required Include_Matter_Via_Search Include_Matter_Via_Search { protected get; init; }
    public required Filter_Ids<Storage.MatterPacket, string> Filter_Matter_Ids { protected get; init; }

    protected override async IAsyncEnumerable<string> GetValuesAsync(IApiClient ApiClient)
    {
        var seen_ids = new List<string>();
        var cacheData = Cache.Data?.DeserializeMatterCardPersonList();
        // Active is assigned even when the filter takes precedence. It becomes an empty set when
        // there is no package data or no matter list.
        Active = ImmutableHashSet.ToImmutableHashSet([.. (cacheData?.MatterList?.Matter).EmptyIfNull().Select(x => x.Guid).WhereIsNotBlank().Distinct()]);
        if (Filter_Matter_Ids.IsEnabled())
            seen_ids.Add(Filter_Matter_Ids.Value);
        else
        {
            seen_ids.AddRange(Active);
            if (Include_Matter_Via_Search.IsEnabled())
            {
                var results = await (ApiClient.Matter.GetSearchQuery() with
                {
                    Threads = AgentConcurrency.WebRequests
                }).AsItems().ToListAsync().DefaultAwait();
                // Ids already in Active are dropped so none is yielded twice. For example, search
                // ids {A,B} with Active {A} add only B.
                var ids = ImmutableHashSet.ToImmutableHashSet([.. results.Select(x => x.MatterId).WhereIsNotBlank().Distinct().Where(x => !Active.Contains(x))]);
                seen_ids.AddRange(ids);
            }
        }
        foreach (var x in seen_ids)
            yield return x;
    }

    public ImmutableHashSet<string> Active { get; private set; } = ImmutableHashSet.Create<string>();
}
