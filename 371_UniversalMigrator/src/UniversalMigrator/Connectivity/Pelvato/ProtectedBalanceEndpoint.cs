/*
 * Fetches one page of client protected balances; unlike the payments endpoint, its URI comes from
 * PresyncUri with the optional sync value.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Pelvato;

public class ProtectedBalanceEndpoint : SyncEndpoint<ProtectedBalanceJson>
{
    public override Task<ImmutableArray<ProtectedBalanceJson>?> GetPageAsync(string? SbSyncValue = default, CancellationToken Token = default)
        => AcceptJsonAsync<ImmutableArray<ProtectedBalanceJson>?>(ApiClient.DefaultSender, PresyncUri("client-protected-balances", SbSyncValue), Token);
}
