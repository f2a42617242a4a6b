/*
 * Routes GetAsync through the inherited InvokeAsync, capturing the sync data type and the untyped
 * key in a lambda.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ContentPackageEndpointAggregator : EndpointAggregator<IContentPackageEndpoint>, IContentPackageEndpoint
{
	public Task<ContentPackage> GetAsync(SyncDataType Type, object Key)
	{
		return InvokeAsync((IContentPackageEndpoint x) => x.GetAsync(Type, Key));
	}
}
