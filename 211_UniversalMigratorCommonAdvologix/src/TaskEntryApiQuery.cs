/*
 * Lists tasks like the other object queries but sends a search request with a custom filter, so
 * only tasks whose WhoId differs from their AccountId come back.
 */
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Common.Advologix.Agents;

public class TaskEntryApiQuery : ObjectApiQuery<TaskJson>
{
	protected override IAsyncEnumerable<TaskJson> ListAsync(ApiClient ApiClient, EndpointBase<TaskJson> Endpoint, CancellationToken Token)
	{
		var x = new SearchRequest()
		{
			Where = [SearchRequestFilters.Custom("WhoId != AccountId")],
		};
		return Endpoint.ListAsync(x, Token);
	}
}
