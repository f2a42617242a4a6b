/*
 * Fetches the single application instance record from the shard host and exposes it as a listing
 * of at most one item, so the generic list path yields that record or nothing.
 */
namespace UniversalMigrator.Connectivity.Wix;

public class ApplicationEndpoint : Endpoint<ApplicationInstanceJson>
{
    public Task<ApplicationInstanceJson?> GetAsync(CancellationToken Token = default!)
    {
        var endpoint = AbsoluteUri(RemoteNames.Application);
        return GetResponseItemAsync<ApplicationInstanceJson>(endpoint, Token);
    }

    protected override async IAsyncEnumerable<ApplicationInstanceJson> ListAsyncInternal(
        CancellationToken Token)
    {
        var app = await GetAsync(Token).DefaultAwait();
        if (app is not null)
        {
            yield return app;
        }
    }
}
