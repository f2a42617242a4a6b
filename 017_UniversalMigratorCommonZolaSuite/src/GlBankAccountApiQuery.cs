/*
 * Streams the accounts already held in the injected LedgerConfigApiCache instead of requesting
 * them through the API client.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class GlBankAccountApiQuery : ApiQuery<LedgerConfigJsonAccount> {
    public required LedgerConfigApiCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<LedgerConfigJsonAccount> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) {
        var ImmutableArray =
            Cache.Value?.Accounts;

        // A null cached value or null Accounts array yields an empty sequence.
        if (ImmutableArray is null)
            yield break;

        foreach (var x in ImmutableArray.Value)
            yield return x;
    }
}
