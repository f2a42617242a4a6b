using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    /// <summary>
    /// Query value objects.
    /// </summary>
    public abstract class ObjectInstanceQuery : AsyncQuery<ObjectInstanceJson>
    {
        /// <summary>
        /// Gets the API clients.
        /// </summary>
        public required ApiClientInfoResults ApiClients
        {
            // The getter is protected so only derived queries read the client list, while the init
            // accessor lets callers set it once at construction.
            protected get;
            init;
        }

        /// <summary>
        /// Gets the values asynchronously.
        /// </summary>
        /// <param name="Token">The cancellation token that can be used to cancel the work otherwise CancellationToken.None.</param>
        /// <returns>Values.</returns>
        protected override async IAsyncEnumerable<ObjectInstanceJson> GetValuesAsync(CancellationToken Token)
        {
            // When no default client is set the sequence is empty rather than failing, so callers
            // get zero items and no error.
            if (ApiClients.DefaultClient is ApiClient ApiClient)
                await foreach (ObjectInstanceJson value in GetValuesAsync(ApiClient, Token).DefaultAwait())
                    yield return value;
        }

        /// <summary>
        /// Gets the query asynchronously.
        /// </summary>
        /// <param name="ApiClient">The API client to be used.</param>
        /// <param name="Token">The cancellation token that can be used to cancel the work otherwise CancellationToken.None.</param>
        /// <returns>Query.</returns>
        protected abstract Task<ConcurrentPageWalker<string, ObjectInstanceJson>> GetQueryAsync(ApiClient ApiClient, CancellationToken Token);

        /// <summary>
        /// Gets the values asynchronously.
        /// </summary>
        /// <param name="ApiClient">The API client to be used.</param>
        /// <param name="Token">The cancellation token that can be used to cancel the work otherwise CancellationToken.None.</param>
        /// <returns>Values.</returns>
        protected async IAsyncEnumerable<ObjectInstanceJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
        {
            // The walker from GetQueryAsync is copied with its Threads replaced, so the page
            // concurrency is always AgentConcurrency.WebRequests whatever the subclass set; a
            // record or struct "with" leaves the returned instance unchanged.
            ConcurrentPageWalker<string, ObjectInstanceJson> Query = (await GetQueryAsync(ApiClient, Token).DefaultAwait()) with { Threads = AgentConcurrency.WebRequests };
            // Items are streamed as they arrive and the token is passed on, so cancelling stops
            // further page fetches.
            await foreach(ObjectInstanceJson Item in Query.AsItems(Token).DefaultAwait())
                yield return Item;
        }
    }
}
