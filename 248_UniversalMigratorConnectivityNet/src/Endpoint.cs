/*
 * Base for API endpoints: holds the shared ApiClient and runs typed JSON calls under a retry
 * policy.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;


public class Endpoint:DisplayClass {

    protected ApiClient ApiClient { get; }


    public Endpoint( ApiClient Client ) {
        ApiClient = Client;
    }

    protected async Task < T > InvokeAsync < T >(
        Func < Task < T > > Action, int? Retries
    ) where T : JsonBase {
        // A null Retries means 3, handed to the policy's Try.
        Retries ??= 3;

        var RetryPolicy = Retry.WithActionAsync < T > ( Action )
            .Try( Retries.Value );

        return await RetryPolicy.InvokeAsync();
    }
}
