using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.AmazonS3.Agents;
using UniversalMigrator.Connectivity.AmazonS3;

namespace UniversalMigrator.Extract.AmazonS3.Agents
{
    /// <summary>
    /// Base <see cref="QueryExtractorAgent{TData, TOptions, TArgs}"/> for agents that work with the default <see cref="ApiClient"/>.
    /// </summary>
    /// <typeparam name="TData">The type of the input data.</typeparam>
    /// <typeparam name="TOptions">The type of consumed options.</typeparam>
    /// <remarks>Initializes a new <see cref="Agent{TData, TOptions}"/>.</remarks>
    internal abstract class Agent<TData, TOptions>() : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
    {
        /// <summary>
        /// Gets the <see cref="ApiClientInfoResults"/>.
        /// </summary>
        public required ApiClientInfoResults ApiClients { protected get; init; }

        /// <summary>
        /// Gets the maximum number of concurrent items allowed.
        /// </summary>
        /// <returns>The maximum number of concurrent items allowed.</returns>
        protected override int? Maximum_Concurrent_Items()
        {
            // Caps how many items are processed at once at the web-request concurrency limit,
            // because each item issues web requests.
            return AgentConcurrency.WebRequests;
        }

        /// <summary>
        /// Converts the input data.
        /// </summary>
        /// <param name="Input">The input data.</param>
        /// <param name="InputContext">The <see cref="QueryExtractorInputContext"/>.</param>
        /// <returns>The transformed data as an enumerable list.</returns>
        protected override IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
        {
            IAsyncEnumerable<object?> results = AsyncEnumerable.Empty<object?>();
            // Only the default client is used, even when several clients authenticated.
            ApiClient? client = ApiClients.DefaultClient;

            // With no default client the item yields nothing and no error is raised. A failed
            // authentication therefore shows up as missing output, not an exception.
            if (client != null)
            {
                results = ConvertItemAsync(Input, InputContext, client);
            }

            return results;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="Token">The <see cref="CancellationToken"/>.</param>
        /// <returns>The data enumerable.</returns>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        {
            IAsyncEnumerable<TData> results = AsyncEnumerable.Empty<TData>();
            // With no default client no items are enumerated at all, so the whole agent produces
            // an empty result.
            ApiClient? client = ApiClients.DefaultClient;

            if (client != null)
            {
                // A subclass receives a non-null client here. Its overload never has to handle a
                // missing one.
                results = GetItemsAsync(client, Token);
            }

            return results;
        }

        /// <summary>
        /// Converts the input data.
        /// </summary>
        /// <param name="Input">The input data.</param>
        /// <param name="InputContext">The <see cref="QueryExtractorInputContext"/>.</param>
        /// <param name="ApiClient">The <see cref="ApiClient"/>.</param>
        /// <returns>The transformed data as an enumerable list.</returns>
        protected abstract IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, ApiClient ApiClient);

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="ApiClient">The <see cref="ApiClient"/>.</param>
        /// <param name="Token">The <see cref="CancellationToken"/>.</param>
        /// <returns>The data enumerable.</returns>
        protected abstract IAsyncEnumerable<TData> GetItemsAsync(ApiClient ApiClient, CancellationToken Token);
    }
}
