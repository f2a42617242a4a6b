/*
 * Streams all matter expenses when the firm has billing. It sends one expense-list request per
 * matter id in the matter cache and merges those streams under the web-request concurrency limit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Expenses.MatterExpenses;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// Obtains the entire list of <see cref="MatterExpenseJson"/>.
/// </summary>  
internal class ExpenseActivityApiQuery : ApiQuery<MatterExpenseJson>
{
	public required MatterListApiCache Cache { protected get; init; }
	public required FeatureApiCache Features { protected get; init; }

	protected override async IAsyncEnumerable<MatterExpenseJson> GetValuesAsync(
		ApiClient ApiClient,
		CancellationToken Token)
	{
		// The feature cache sets this flag when it loads. Without billing, no request is sent and
		// the stream is empty.
		if (Features.HasFeature_Billing)
		{
			await foreach (MatterExpenseJson query in Cache.ById.Keys.Select(
			    x => ApiClient.ExpenseActivities.ListAsync(x, Token)).MergeAsync(
					Proposed_Concurrency: () => AgentConcurrency.WebRequests))
			{
				yield return query;
			}
		}
	}
}
