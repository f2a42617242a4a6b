/*
 * Declares fetching the office ledger response for one matter by id.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IOfficeLedgerEndpoint : IApiEndpoint
{
    Task<OfficeLedgerResponseJson> GetAsync(
        string MatterId,
        CancellationToken Token = default
    );
}
