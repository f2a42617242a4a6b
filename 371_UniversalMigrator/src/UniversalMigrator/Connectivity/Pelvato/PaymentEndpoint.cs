/*
 * Fetches one page of payments from a URI that SinceUri builds from "payments" and the optional
 * sync value.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Pelvato;

public class PaymentEndpoint : SyncEndpoint<PaymentJson>
{
    public override Task<ImmutableArray<PaymentJson>?> GetPageAsync(string? SbSyncValue = default, CancellationToken Token = default)
        => AcceptJsonAsync<ImmutableArray<PaymentJson>?>(ApiClient.DefaultSender, SinceUri("payments", SbSyncValue), Token);
}
