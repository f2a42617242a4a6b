/*
 * Loads relationships by running one paged search per matter in MatterApiCache, filtered on that
 * matter's id, and flattening all pages into single records.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class RelationshipApiQuery : ApiQuery<string, RelationshipJson>
	{
		public required MatterApiCache Cache { protected get; init; }

		/// <summary>
		/// The matter searches are merged concurrently, with the limit taken from
		/// AgentConcurrency.WebRequests.
		/// </summary>
		protected override IAsyncEnumerable<RelationshipJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) => Cache.SafeValues.Select
		(
			x => ApiClient.Relationship
				.LinearSearchAsync([SearchConditions.MatterId(x.Id)])
				.AsPagesAsync()
				.WithQueue(ActionLimit)
		)
		.MergeAsync(() => UniversalMigrator.Agents.AgentConcurrency.WebRequests)
		.SelectMany();
	}
}
