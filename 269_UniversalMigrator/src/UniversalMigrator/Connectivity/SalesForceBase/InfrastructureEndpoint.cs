/*
 * Base for endpoints that share one API client and build URIs by passing relative paths to that
 * client.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase;

public abstract class InfrastructureEndpoint : DisplayClass
{
	protected ApiClientBase ApiClient { get; }

	protected InfrastructureEndpoint(ApiClientBase ApiClient)
	{
		this.ApiClient = ApiClient;
	}

	protected String MyUri(String RelativeUri) => ApiClient.MyUri(RelativeUri: RelativeUri);
}
