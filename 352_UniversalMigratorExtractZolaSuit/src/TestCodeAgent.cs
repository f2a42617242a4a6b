/*
 * Agent that reads expense activities twice through the default client, with page sizes 20000 and
 * 10000, compares both runs by Id, then enumerates Cache; it emits no items.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class TestCodeAgent : Agent<object, Include_Any>
{
    public required Include_TestCode Include_TestCode { protected get; init; }
    public required UniversalMigrator.Common.ZolaSuite.Agents.ExpenseActivityApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        object Input
      , AgentContext InputContext)
    {
        // Produces nothing for any input; the sequence ends at once.
        yield break;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // The comparison runs only when a default client exists; Cache is enumerated either way.
        if (ApiClients.DefaultClient is { } Client)
        {
            var Query1 = Client.ExpenseActivity.GetQueryAsync() with { PageSize = 20000 };

            var Query2 = Client.ExpenseActivity.GetQueryAsync() with { PageSize = 10000 };

            var Items1 = await Query1.AsItems(Token).ToListAsync(Token).DefaultAwait();

            var Items2 = await Query2.AsItems(Token).ToListAsync(Token).DefaultAwait();

            // ToDictionary throws if either run returns the same Id twice.
            var ById_1 = Items1.ToDictionary(x => x.Id);
            var ById_2 = Items2.ToDictionary(x => x.Id);

            var Ids1 = ById_1.Keys.ToImmutableHashSet();
            var Ids2 = ById_2.Keys.ToImmutableHashSet();

            // With Ids1 {1,2} and Ids2 {2,3}, Missing2 is [3] and Missing1 is [1].
            var Missing2 = Ids2.Except(Ids1).ToList();
            var Missing1 = Ids1.Except(Ids2).ToList();

            var InCache = Missing2.Select(x => ById_2[x]).ToDictionary(x => x.Id);
            var InLive = Missing1.Select(x => ById_1[x]).ToDictionary(x => x.Id);
        }

        await Cache.ToListAsync(Token).DefaultAwait();

        yield break;
    }
}
