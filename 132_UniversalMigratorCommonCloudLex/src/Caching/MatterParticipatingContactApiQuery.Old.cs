/*
 * For each matter summary in Cache, requests that matter's participating-contact list from the
 * template endpoint by its Id and yields each list that is not null, passing
 * AgentConcurrency.WebRequests as the proposed concurrency.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterParticipatingContactApiQuery_Old : ApiQuery<MatterParticipatingContactListViaTemplateJson>
{
	/// <summary>
	/// Supplies the matter summaries; it must be set at creation and only derived classes can read
	/// it.
	/// </summary>
	public required MatterSummaryApiCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<MatterParticipatingContactListViaTemplateJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
	{
		await foreach (var x in Cache
			.ConvertAsync(x => ApiClient.MatterParticipatingContact(x.Id).GetViaTemplatesAsync(),
			Proposed_Concurrency: () => AgentConcurrency.WebRequests)
			.WhereIsNotNull()
			.DefaultAwait())
		{
			yield return x;
		}
	}
}
