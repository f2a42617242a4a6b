/*
 * Fetches the core record of every matter listed by the discover cache, with one API call per
 * matter key run through ConvertAsync. It keeps the results in a dictionary keyed by matter id,
 * ignoring case. Matters whose call returns null are left out. Nothing is fetched while the
 * discover cache's dictionary is still empty.
 */
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage.InMemory;
using System.Linq;

namespace UniversalMigrator.Extract.Leap.Agents
{
    internal class MatterCoreCache
        : ApiCache
    {
        public required MatterDiscoverCache DiscoverCache { protected get; init; }

        protected override async Task InitializeAsync(ApiClient ApiClient)
        {
            Logger.Information("Matter_Core starting", []);

            var matterCores =
                await
                    DiscoverCache.Matters
                        .ToAsyncEnumerable()
                            .ConvertAsync(
                                async x =>
                                {
                                    // Null marks a matter with no core record so WhereIsNotNull
                                    // can drop it.
                                    KeyValuePair<string, MatterCoreJson>? ret = null;

                                    if (await ApiClient.Matters_Core(x.Key) is { } z)
                                    {
                                        ret = KeyValuePair.Create(x.Key, z);
                                    }

                                    return ret;
                                },
                                () => Threads)
                            .ToListAsync();

            // Keys come from the discover dictionary, which already uses this comparer, so there
            // are no duplicate keys.
            MatterCores = matterCores
                .WhereIsNotNull()
                .ToImmutableDictionary(x => x.Key, x => x.Value, StringComparer.InvariantCultureIgnoreCase);
        }

        public ImmutableDictionary<string, MatterCoreJson> MatterCores { get; private set; } = [];
    }
}
