/*
 * Base of the endpoint interfaces; exposes the IApiClient each endpoint belongs to.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IApiEndpoint
{
    IApiClient ApiClient { get; }
}
