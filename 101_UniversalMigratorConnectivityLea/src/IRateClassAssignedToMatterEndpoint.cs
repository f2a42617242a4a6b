/*
 * Declares fetching the assigned-to-matter response for one rate class id.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IRateClassAssignedToMatterEndpoint : IApiEndpoint
{
    Task<RateClassAssignedToMatterResponseJson> GetAsync(
        string RateClassId,
        CancellationToken Token = default
    );
}
