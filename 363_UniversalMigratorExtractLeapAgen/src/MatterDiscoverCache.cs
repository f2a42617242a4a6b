/*
 * Lists the matters returned by the API's discover call and indexes them by matter id, ignoring
 * case. The matter core and detail caches read this dictionary to choose which matters to fetch.
 */
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Extract.Leap.Agents
{
    internal class MatterDiscoverCache
        : ApiCache
    {
        protected override async Task InitializeAsync(ApiClient ApiClient)
        {
            Logger.Information("Matters_Discover starting", []);

            var matters =
                await ApiClient
                    .Matters_Discover()
                    .ToListAsync();

            // ToImmutableDictionary throws if two matters share an id that differs only in case.
            Matters = matters
                .ToImmutableDictionary(x => x.MatterId, StringComparer.InvariantCultureIgnoreCase);
        }

        public ImmutableDictionary<string, MatterSearchJson> Matters { get; private set; } = [];
    }
}
