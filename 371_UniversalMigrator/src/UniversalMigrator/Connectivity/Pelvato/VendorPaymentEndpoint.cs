/*
 * Requests one page of vendor payment records through PresyncUri and reads the JSON body as a
 * nullable immutable array.
 */
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-vendorpaymentoutput
/// </summary>
public class VendorPaymentEndpoint : SyncEndpoint<VendorPaymentJson>
{
    public override Task<ImmutableArray<VendorPaymentJson>?> GetPageAsync(
        string? SbSyncValue = null,
        CancellationToken Token = default)
    {
        // The record type's full name and the optional sync value form the address, and a null
        // sync value is handed to PresyncUri as is.
        string Uri = PresyncUri(typeof(VendorPaymentJson).ToString(), SbSyncValue);
        return AcceptJsonAsync<ImmutableArray<VendorPaymentJson>?>(
            ApiClient.DefaultSender, Uri, Token);
    }
}
