/*
 * Routes GetAsync through the inherited InvokeAsync as a lambda that captures the matter id and
 * cancellation token.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CostRecoveryEndpointAggregator : EndpointAggregator<ICostRecoveryEndpoint>, ICostRecoveryEndpoint
{
	public Task<CostRecoveryResponseJson> GetAsync(string MatterId, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((ICostRecoveryEndpoint x) => x.GetAsync(MatterId, Token));
	}
}
