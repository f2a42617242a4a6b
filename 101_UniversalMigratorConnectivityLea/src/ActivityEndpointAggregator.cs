/*
 * Implements IActivityEndpoint by handing each call to the inherited InvokeAsync as a lambda over
 * the interface. The lambda captures the arguments and token, so they reach whichever instance
 * InvokeAsync passes in.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ActivityEndpointAggregator : EndpointAggregator<IActivityEndpoint>, IActivityEndpoint
{
	public Task<ActivityDetailJson> GetAsync(string ActivityId, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IActivityEndpoint x) => x.GetAsync(ActivityId, Token));
	}

	public Task<ImmutableArray<ActivityJson>?> GetPageAsync(DateTimeOffset FromDate, DateTimeOffset TillDate, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IActivityEndpoint x) => x.GetPageAsync(FromDate, TillDate, Token));
	}
}
