/*
 * Base class for cached values fetched with the default API client. GetValueAsync runs the
 * subclass's client-specific fetch inside the shared concurrent-request queue, so these fetches
 * share one HTTP concurrency limit.
 */
namespace UniversalMigrator.Common.Pelvato.Caching
{
    using System.Net.Http;
    using System.Threading.Tasks;
    using UniversalMigrator;
    using UniversalMigrator.Common.Pelvato.Agents;
    using UniversalMigrator.Connectivity.Pelvato;

    public abstract class ValueApiCache<T> : AsyncValue<T>
    {
        public required ApiClientInfoResults ApiClients { init; protected get; }

        public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { init; protected get; }

        protected override async Task<T> GetValueAsync()
        {
            var Results = default(T);

            // With no default client the fetch is skipped and default(T) is returned.
            if (ApiClients.DefaultClient is { } ApiClient)
            {
                Results = await Concurrent_Http_Requests.InvokeAsync(() => GetValueAsync(ApiClient)).DefaultAwait();
            }

            return Results;
        }

        protected abstract Task<T> GetValueAsync(ApiClient ApiClient);
    }
}
