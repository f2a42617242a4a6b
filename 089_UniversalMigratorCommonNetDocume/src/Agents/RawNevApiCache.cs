/*
 * Gathers raw item records by taking the ids held by the active and deleted raw caches and
 * fetching them through the default API client. Active ids are fetched first, then trash ids. With
 * no default client, the sequence yields nothing.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class RawNevApiCache : AsyncDictionary<string, NevJson>
{
	public
			required ApiClientInfoResults ApiClients { protected get; init; }
	public
			required RawApiCache_Active Active { protected get; init; }
	public
			required RawApiCache_Deleted Deleted { protected get; init; }

	protected override IEqualityComparer<string>
			GetIdsComparer()
	{
		return EnvIdComparers.StringComparer;
	}

	protected override async IAsyncEnumerable<NevJson>
			GetValuesAsync()
	{
		if (ApiClients.DefaultClient
				is ApiClient ApiClient)
		{
			(RawCache, NevStatus)[] statuss =
			[
					((RawCache)Active,
					NevStatus.ACTIVE),
					((RawCache)Deleted,
					NevStatus.TRASH),
			];

			foreach ((RawCache cache, NevStatus status)
					in statuss)
			{
				// The ids are collected into a list so each cache's batch goes to a single
				// GetAsync call.
				List<string> ids = cache.SafeValues
						.Select(x => x.Id).ToList();

				// Concurrency is passed as a delegate, so its value is read whenever the client
				// calls it.
				await foreach (NevJson Item in ApiClient.Nev.GetAsync(ids,
						() => AgentConcurrency.WebRequests).DefaultAwait())
				{
					yield return Item;
				}
			}
		}
	}
}
