/*
 * Collects expense activities per matter: each matter in MatterApiCache gets a paged search on its
 * id, and those searches merge under the web-request concurrency limit before their pages flatten
 * into records.
 */
using CYNOVIA.FenviRex;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents;

public class ExpenseActivityApiQuery : ApiQuery<long, ExpenseActivityJson>
{
	public required MatterApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<ExpenseActivityJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		return Cache.SafeValues
			.Select(x => ApiClient.ExpenseActivity.LinearSearchAsync(SearchConditions.MatterId(x.Id))
				.AsPagesAsync(default)
				.WithQueue(ActionLimit))
			.MergeAsync(() => AgentConcurrency.WebRequests)
			.SelectMany();
	}
}
