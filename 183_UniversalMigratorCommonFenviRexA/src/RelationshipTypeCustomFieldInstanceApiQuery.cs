/*
 * Gathers relationship-type custom field instances with one paged search per contact in
 * ContactApiCache, filtered on that contact's id.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class RelationshipTypeCustomFieldInstanceApiQuery : ApiQuery<string, RelationshipTypeCustomFieldInstanceJson>
	{
		public required ContactApiCache Cache { protected get; init; }

		/// <summary>
		/// Each contact's pages are queued under ActionLimit. The streams are merged with the
		/// concurrency from AgentConcurrency.WebRequests, then flattened into single records.
		/// </summary>
		protected override IAsyncEnumerable<RelationshipTypeCustomFieldInstanceJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) => Cache.SafeValues.Select
		(
			x => ApiClient.RelationshipTypeCustomFieldInstance
				.LinearSearchAsync([SearchConditions.ContactId(x.Id)])
				.AsPagesAsync()
				.WithQueue(ActionLimit)
		)
		.MergeAsync(() => UniversalMigrator.Agents.AgentConcurrency.WebRequests)
		.SelectMany();
	}
}
