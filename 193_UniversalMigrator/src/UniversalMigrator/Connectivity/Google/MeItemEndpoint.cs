/*
 * Fetches one MeJson record from the parameterless path that EndpointUris.MeItem returns.
 */
namespace UniversalMigrator.Connectivity.Google;

public class MeItemEndpoint : ItemEndpoint<MeJson>
{
	protected override string GetFragment() => EndpointUris.MeItem();
}
