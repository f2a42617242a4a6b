/*
 * Builds contact collections for the Lawcus migration by fetching the client contact behind each
 * cached lead and merging those with other cached contacts into one set keyed by Id.
 */
namespace UniversalMigrator.Common.Lawcus.Agents;

using Connectivity.Lawcus;
using UniversalMigrator.Agents;


public class AllContactApiCache
:
AsyncDictionary<long, ContactJson> {
	public required ContactApiCache Cache1 { protected get; init; }
	public required LeadContactApiCache Cache2 { protected get; init; }

	protected override async IAsyncEnumerable<ContactJson> GetValuesAsync() {
		// When both caches hold the same Id, DistinctBy keeps the first occurrence, so the Cache1
		// entry wins over the Cache2 entry.
		List<ContactJson> items = Cache1.Values
			.Concat(Cache2.Values)
			.DistinctBy(x => x.Id)
			.ToList();
		foreach (var item in items)
			yield return item;
	}
}

public class LeadContactApiQuery
:
ApiQuery<ContactJson>
{
	public required LeadApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<ContactJson> GetValuesAsync(ApiClientScope ApiClient,
	CancellationToken Token)
	{
		// Each distinct client uuid is fetched once, with at most AgentConcurrency.WebRequests
		// requests at a time, and lookups that return null are dropped.
		var contacts =
		Cache.Values
		.Select(x => x.Matter_Client_Uuid)
		.Distinct()
		.Order()
		.ToList()
		.ToAsyncEnumerable()
		.ConvertAsync((x) => ApiClient.Contact.GetAsync(x),
		() => AgentConcurrency.WebRequests)
		.WhereIsNotNull()
		;
		await foreach (var item in contacts.DefaultAwait())
			yield return item;
	}
}

public class MatterApiCache()
: ApiCache<long, MatterJson, MatterApiQuery>;

public class LeadApiCache()
: ApiCache<long, LeadJson, LeadApiQuery>;
