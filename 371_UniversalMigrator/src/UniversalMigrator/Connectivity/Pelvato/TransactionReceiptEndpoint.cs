/*
 * Requests one page of transaction receipt records and reads the JSON body as a nullable immutable
 * array.
 */
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-transactionreceiptoutput
/// </summary>
public class TransactionReceiptEndpoint : SyncEndpoint<TransactionReceiptJson>
{
    public override Task<ImmutableArray<TransactionReceiptJson>?> GetPageAsync(
        string? SbSyncValue = null,
        CancellationToken Token = default)
    {
        // ToString on a Type gives its namespace-qualified name, so moving or renaming
        // TransactionReceiptJson changes the address; this endpoint builds it with SinceUri, while
        // the sibling endpoints use PresyncUri.
        string Uri = SinceUri(typeof(TransactionReceiptJson).ToString(), SbSyncValue);
        return AcceptJsonAsync<ImmutableArray<TransactionReceiptJson>?>(
            ApiClient.DefaultSender, Uri, Token);
    }
}
