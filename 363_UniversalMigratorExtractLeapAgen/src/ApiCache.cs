/*
 * Base for lookup caches that load their data only when the user lookup has a default API client.
 * Subclasses implement the client-taking InitializeAsync.
 */
using Framework;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Leap;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Extract.Leap.Agents
{
    internal abstract class ApiCache
        : AsyncLookupProvider
    {
        protected sealed override async Task InitializeAsync()
        {
            // With no default client nothing loads, and subclass dictionaries keep their empty
            // initial values.
            if (ApiClients.DefaultClient is { } x)
            {
                await InitializeAsync(x);
            }
        }

        protected abstract Task InitializeAsync(ApiClient ApiClient);

        public required ILogger Logger { protected get; init; }

        public required UserApiClientLookup ApiClients { protected get; init; }

        protected int Threads { get; } = 8;
    }
}
