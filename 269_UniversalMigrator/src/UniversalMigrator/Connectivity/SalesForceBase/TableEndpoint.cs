/*
 * Loads the table descriptions from the sobjects path for the configured API version and keeps the
 * last result in memory. ListAsync serves that cache and asks RefreshAsync only when the cache is
 * empty, and RefreshAsync queries every time and replaces the cache.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.SalesForceBase;

[AutoConstructor]
public partial class TableEndpoint : InfrastructureEndpoint
{
    // The constructor [AutoConstructor] would generate: the client goes to the base.
    public TableEndpoint(ApiClientBase ApiClient) : base(ApiClient)
    {
    }

    /// <summary>
    /// An empty cache means "not loaded", so if a fetch returns no tables, the next ListAsync
    /// queries the service again.
    /// </summary>
    private ImmutableArray<TableJson> RefreshAsyncCache { get; set; } = ImmutableArray<TableJson>.Empty;

    public async Task<ImmutableArray<TableJson>> ListAsync(CancellationToken Token = default)
    {
        ImmutableArray<TableJson> tables = RefreshAsyncCache;
        if (tables.IsEmpty)
        {
            tables = await RefreshAsync(Token).DefaultAwait();
        }
        return tables;
    }

    public async Task<ImmutableArray<TableJson>> RefreshAsync(CancellationToken Token = default)
    {
        ImmutableArray<TableJson> tables = await ListInternalAsync(Token).DefaultAwait();
        RefreshAsyncCache = tables;
        return tables;
    }

    private async Task<ImmutableArray<TableJson>> ListInternalAsync(CancellationToken Token)
    {
        string uri = MyUri(/* slf-disable-line */ $"/services/data/{Configuration.ApiVersion}/sobjects");
        // A null response or a missing SObjects array both become an empty array, so callers never
        // get null.
        return (await ApiClient.GetJsonAsync<TableJsonContainer>(uri, Token).DefaultAwait())?.SObjects ?? ImmutableArray<TableJson>.Empty;
    }
}
