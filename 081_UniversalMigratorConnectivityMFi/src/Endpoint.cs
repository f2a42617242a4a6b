/*
 * Endpoint base that also keeps a link back to its owning ApiClient.
 */
namespace UniversalMigrator.Connectivity.MFiles;

public class Endpoint : EndpointBase
{
	public required ApiClient ApiClient { get; init; }
}
