/*
 * Declares fetching the cost recovery response for one matter by id.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ICostRecoveryEndpoint : IApiEndpoint
{
    Task<CostRecoveryResponseJson> GetAsync(
        string MatterId,
        CancellationToken Token = default
    );
}
