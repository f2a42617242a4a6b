/*
 * Requests one page of user rate records through PresyncUri and reads the JSON body as a nullable
 * immutable array.
 */
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-userrateoutput
/// </summary>
public class UserRateEndpoint : SyncEndpoint<UserRateJson>
{
    public override Task<ImmutableArray<UserRateJson>?> GetPageAsync(
        string? SbSyncValue = null,
        CancellationToken Token = default)
    {
        // The namespace-qualified name of UserRateJson forms part of the address, so renaming or
        // moving the type changes the request.
        string Uri = PresyncUri(typeof(UserRateJson).ToString(), SbSyncValue);
        return AcceptJsonAsync<ImmutableArray<UserRateJson>?>(
            ApiClient.DefaultSender, Uri, Token);
    }
}
