/*
 * Fetches the detail record for each matter key held by the discover cache, calling the API for
 * each key through ConvertAsync with Threads supplied as a delegate. Successful results go into a
 * dictionary keyed by matter id, ignoring case, and null responses are skipped. An empty discover
 * dictionary gives an empty result.
 */
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage.InMemory;
using System.Linq;

namespace UniversalMigrator.Extract.Leap.Agents
{
    internal class MatterDetailCache
        : ApiCache
    {
        public required MatterDiscoverCache DiscoverCache { protected get; init; }

        protected override async Task InitializeAsync(ApiClient ApiClient)
        {
            Logger.Information("Matter_Detail starting", []);

            var matterDetails =
                await
                    DiscoverCache.Matters
                        .ToAsyncEnumerable()
                            .ConvertAsync(
                                async x =>
                                {
                                    // A matter with no detail record stays null here and is
                                    // filtered out below.
                                    KeyValuePair<string, MatterDetailJson>? ret = null;

                                    if (await ApiClient.Matters_Detail(x.Key) is { } z)
                                    {
                                        ret = KeyValuePair.Create(x.Key, z);
                                    }

                                    return ret;
                                },
                                () => Threads)
                            .ToListAsync();

            // Duplicate keys cannot arise, because the source keys are unique under the same
            // comparer.
            MatterDetails = matterDetails
                .WhereIsNotNull()
                .ToImmutableDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
        }

        public ImmutableDictionary<string, MatterDetailJson> MatterDetails { get; private set; } = [];
    }
}
