/*
 * Streams one participating-contact list per cached matter summary, requested by the matter's Id
 * with AgentConcurrency.WebRequests as the proposed concurrency. A request that throws is
 * swallowed, so that matter adds nothing and the rest still stream.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

public class MatterParticipatingContactApiQuery : ApiQuery<MatterParticipatingContactListJson>
{
	public required MatterSummaryApiCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<MatterParticipatingContactListJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
	{
		await foreach (var x in Cache
			.ConvertAsync(async x =>
			{
				// Stays null when the request throws, and WhereIsNotNull then drops that matter's
				// result instead of yielding it.
				MatterParticipatingContactListJson? ret = null;
				try
				{
					ret = await ApiClient.MatterParticipatingContact(x.Id).GetAsync().DefaultAwait();
				}
				catch (Exception ex)
				{
					ex.Ignore();
					//Exception could be caused by insufficient permissions, or requiring a date range that is too big, or a matter with just too many dang participants. Ignoring for now.
				}
				return ret;
			},
			Proposed_Concurrency: () => AgentConcurrency.WebRequests)
			.WhereIsNotNull()
			.DefaultAwait())
		{
			yield return x;
		}
	}
}
