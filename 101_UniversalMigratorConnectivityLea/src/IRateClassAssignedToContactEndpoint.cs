/*
 * Declares fetching the assigned-to-contact response for one rate class id.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IRateClassAssignedToContactEndpoint : IApiEndpoint
{
    Task<RateClassAssignedToContactResponseJson> GetAsync(
        string RateClassId,
        CancellationToken Token = default
    );
}
