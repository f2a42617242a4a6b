/*
 * Builds the single API client used for extraction from the discovered clients. Each client is
 * wrapped in a throttle, then optionally in a diagnostic cache, and all of them are combined into
 * one aggregator. When no clients are discovered, DefaultClient stays null.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop.Agents;
using static Program;
namespace UniversalMigrator.Extract.LeapDesktop;
internal class ApiClientBuilder
    : DisplayClass
{
    public IApiClient? DefaultClient { get; }
    public ApiClientBuilder
    (
        ApiClientInfoResults ApiClients,
        Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath,
        Http_Requests_Per_Window Limits
    )
    {
        var Results = ApiClients
                .ByClient
                .Keys
                .OfType<IApiClient>()
                .ToList();
        List<IApiClient> Throttle(List<IApiClient> This)
        {
            var Results = new List<IApiClient>();
            foreach (var Item in This)
            {
                // Each client gets its own pair of limiters, so limits apply per client. General
                // calls use the configured or default agent limit. Accounting calls use a fixed
                // limit of 8 per second.
                var ThrottlingOptions = new ApiClientThrottleOptions()
                {
                    DefaultInvoker = new ApiClientThrottledInvokerCustom()
                    {
                        Limiter = new AgentLimiter(Limits)
                    },
                    AccountingInvoker = new ApiClientThrottledInvokerCustom()
                    {
                        Limiter = new Http_Requests_Per_Window_Queue(new Http_Requests_Per_Window()
                        {
                            Window = TimeSpans.OneSecond,
                            Limit = 8
                        })
                    }
                };
                Results.Add(new ApiClientThrottle(Item, ThrottlingOptions));
            }
            return Results;
        };
        Results = Throttle(Results);
        // Caching wraps the throttled client, so the cache sits outermost around each one.
        if (Include_DiagnosticContent_CachePath.IsEnabled())
        {
            var Options = Include_DiagnosticContent_CachePath.ToApiClientOptions();
            Results = Results.Select(x => new ApiClientCache(x, Options)).OfType<IApiClient>().ToList();
        }
        // The aggregator is created only when at least one client exists, because of this check.
        if (Results.Any())
        {
            var Parameters = new ApiClientAggregatorOptions()
            {
            };
            var Outer = new ApiClientAggregator(Results, Parameters);
            Results = [Outer];
        }
        // This is the aggregator, or null when the list is empty.
        DefaultClient = Results.FirstOrDefault();
    }
}
