/*
 * Fetches one page of transactions. It builds the URI with SinceUri from the transactions/cloud
 * path and the optional SbSyncValue, and deserializes the response into TransactionJson items.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Pelvato;

public class TransactionEndpoint : SyncEndpoint<TransactionJson>
{
    public override Task<ImmutableArray<TransactionJson>?> GetPageAsync(string? SbSyncValue = null, CancellationToken Token = default)
    {
        string uri = SinceUri("transactions/cloud", SbSyncValue);
        return AcceptJsonAsync<ImmutableArray<TransactionJson>?>(ApiClient.DefaultSender, uri, Token);
    }
}
