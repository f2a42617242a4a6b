/*
 * Base for endpoint classes that holds the shared ApiClient and sends an authenticated GET to a
 * full URI, reading the reply as an ItemResponseJson around the requested type.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cal;

public abstract class Endpoint : DisplayClass
{
    public required ApiClient ApiClient { get; init; }

    protected async Task<ItemResponseJson<TJson>> GetResponseAsync<TJson>
    (
        string AbsoluteUri,
        CancellationToken Token
    )
    {
        var builder = ApiClient
            .AuthenticatedBuilder
            .HttpGet()
            .Uri(AbsoluteUri);

        return await ApiClient.AcceptJsonAsync<ItemResponseJson<TJson>>(builder, Token).DefaultAwait();
    }
}
