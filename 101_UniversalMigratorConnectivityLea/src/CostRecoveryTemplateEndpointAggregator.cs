/*
 * Implements ICostRecoveryTemplateEndpoint by passing ListAsync to the inherited InvokeAsync as a
 * lambda. The lambda captures only the cancellation token, since the call takes no other input.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CostRecoveryTemplateEndpointAggregator : EndpointAggregator<ICostRecoveryTemplateEndpoint>, ICostRecoveryTemplateEndpoint
{
	public Task<ImmutableArray<CostRecoveryTemplateJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((ICostRecoveryTemplateEndpoint x) => x.ListAsync(Token));
	}
}
