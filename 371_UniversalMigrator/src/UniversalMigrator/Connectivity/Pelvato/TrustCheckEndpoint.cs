/*
 * Requests one page of trust cheque records through PresyncUri and reads the JSON body as a
 * nullable immutable array.
 */
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-trustcheckoutput
/// </summary>
public class TrustCheckEndpoint : SyncEndpoint<TrustCheckJson>
{
    public override Task<ImmutableArray<TrustCheckJson>?> GetPageAsync(
        string? SbSyncValue = null,
        CancellationToken Token = default)
    {
        // The address is built from the namespace-qualified name of TrustCheckJson, so renaming or
        // moving that type changes the request.
        string Uri = PresyncUri(typeof(TrustCheckJson).ToString(), SbSyncValue);
        return AcceptJsonAsync<ImmutableArray<TrustCheckJson>?>(
            ApiClient.DefaultSender, Uri, Token);
    }
}
