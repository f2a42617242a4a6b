using System.Net.Http;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Pelvato.Caching
{
    static class EndpointHelpers
    {

        /// <summary>
        /// Updateds the page walker to limit the number of concurrent requests given our rate limit:
        /// 
        /// HttpClient appears to default to 30 active connections per server/port,
        /// but packet captures shows the browser often keeps roughly 6 TCP connections open to pelvato.com.au,
        /// and those connections continue to show activity over time, which suggests the app is
        /// keeping a small number of long-lived pooled connections and pipelining/multiplexing requests over them.
        /// </summary>
        public static ConcurrentPageWalker<TKey, TJson> WithRateLimit<TKey, TJson>(this ConcurrentPageWalker<TKey, TJson> This, Concurrent_Http_Requests_Queue Concurrent_Http_Requests)
        {
            var parent = This;

            // Capture the unwrapped page fetch before the copy is changed.
            var baseGetPage = parent.GetPageAsync;

            // Copy with a record "with" so the caller's walker keeps its own thread count and page
            // delegate.
            var child = parent with { };
            child.Threads = AgentConcurrency.WebRequests;

            // The wrapper calls the captured delegate, not child.GetPageAsync, so the original
            // fetch runs inside the queue and the wrapper never calls itself.
            child.GetPageAsync = async x => await Concurrent_Http_Requests.InvokeAsync(() => baseGetPage(x)).DefaultAwait();

            return child;
        }
    }
}
