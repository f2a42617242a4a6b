/*
 * Declares fetching the trust ledger response for one matter by its id.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ITrustLedgerEndpoint : IApiEndpoint
{
    Task<TrustResponseJson> GetAsync(
        string MatterId,
        CancellationToken Token = default
    );
}
