/*
 * Implements IActivityTemplateEndpoint by passing ListAsync to the inherited InvokeAsync as a
 * lambda that captures only the cancellation token.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ActivityTemplateEndpointAggregator : EndpointAggregator<IActivityTemplateEndpoint>, IActivityTemplateEndpoint
{
	public Task<ImmutableArray<ActivityTemplateJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IActivityTemplateEndpoint x) => x.ListAsync(Token));
	}
}
