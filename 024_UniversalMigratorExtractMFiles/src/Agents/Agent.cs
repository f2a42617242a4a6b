using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Common.MFiles.Agents;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Agents;
using System.Linq;
using System.Threading;

namespace UniversalMigrator.Extract.MFiles.Agents
{
    /// <summary>
    /// Base class for all of the M-Files resource agents.
    /// </summary>
    internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions:class
    {
        /// <summary>
        /// Converts the specified input object into one or more objects that are
        /// then passed on to the next stage of the the pipeline.
        /// </summary>
        protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, ApiClient ApiClient, VaultJson Scope);

        /// <summary>
        /// Results of client lookup; the overrides below read only DefaultClient.
        /// </summary>
        public required ApiClientInfoResults ApiClients { protected get; init; }

        public required ScopeResolverAgentResults Scopes { protected get; init; }

        /// <summary>
        /// Each item may make web requests, so concurrency is capped by the shared
        /// AgentConcurrency.WebRequests limit.
        /// </summary>
        protected override int? Maximum_Concurrent_Items()
        {
            return (AgentConcurrency.WebRequests);
        }

        /// <summary>
        /// An item produces output only when both a default client and a resolved vault scope
        /// exist; otherwise it yields an empty sequence rather than throwing.
        /// </summary>
        protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
        {
            IAsyncEnumerable<object> Results = AsyncEnumerable.Empty<object>();
            ApiClient ApiClient = (ApiClients.DefaultClient);


            if (ApiClient is not null)
            {
                // The scope is read only after the client check passes, so Scopes.Value is never
                // read when there is no client.
                VaultJson Scope = (Scopes.Value);

                if (Scope is not null)
                {
                    Results = ConvertItemAsync(Input, InputContext, ApiClient, Scope);
                }
            }

            return (Results);
        }

        /// <summary>
        /// Gets a collection of items of the type this agent thinks of as a source.
        /// </summary>
        protected abstract IAsyncEnumerable<TData> GetItemsAsync(ApiClient ApiClient, CancellationToken Token);

        /// <summary>
        /// With no default client this returns an empty sequence, so the stage reads no items; the
        /// scope is not checked here.
        /// </summary>
        protected sealed override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        {
            IAsyncEnumerable<TData> Results = AsyncEnumerable.Empty<TData>();
            ApiClient ApiClient = (ApiClients.DefaultClient);

            if (ApiClient is not null)
            {
                Results = GetItemsAsync(ApiClient, Token);
            }

            return (Results);
        }
    }
}
