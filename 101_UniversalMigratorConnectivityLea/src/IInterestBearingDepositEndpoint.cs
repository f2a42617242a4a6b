/*
 * Declares fetching the interest-bearing deposit response for one matter by id.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IInterestBearingDepositEndpoint : IApiEndpoint
{
    Task<InterestBearingDepositResponseJson> GetAsync(
        string MatterId,
        CancellationToken Token = default
    );
}
