/*
 * Routes GetContentPackageAsync through the inherited InvokeAsync, capturing the card id in a
 * lambda.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CardEndpointAggregator : EndpointAggregator<ICardEndpoint>, ICardEndpoint
{
	public Task<ContentPackage> GetContentPackageAsync(string CardId)
	{
		return InvokeAsync((ICardEndpoint x) => x.GetContentPackageAsync(CardId));
	}
}
