/*
 * Gathers time activities, keyed by long ids, through one paged search per matter in
 * MatterApiCache, merged concurrently and flattened into records.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class TimeActivityApiQuery : ApiQuery<long, TimeActivityJson>
	{
		public required MatterApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<TimeActivityJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) => Cache.SafeValues.Select
		(
			x => ApiClient.TimeActivity
				.LinearSearchAsync([SearchConditions.MatterId(x.Id)])
				.AsPagesAsync()
				.WithQueue(ActionLimit)
		)
		.MergeAsync(() => UniversalMigrator.Agents.AgentConcurrency.WebRequests)
		.SelectMany();
	}
}
