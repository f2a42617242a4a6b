/*
 * A dictionary cache keyed by Int64 that fills itself through the default API client, and yields
 * nothing when there is no default client. Subclasses may override the client overload to change
 * how values are fetched.
 */
using UniversalMigrator.Common.Time59.Agents;
using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Caching;

public abstract class DictionaryApiCache<TJson> : AsyncDictionary<Int64, TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync()
	{
		ApiClient? client = ApiClients.DefaultClient;
		if (client is not null)
		{
			IAsyncEnumerable<TJson> results = GetValuesAsync(client);

			await foreach (var result in results.DefaultAwait())
			{
				yield return result;
			}
		}
	}

	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		return ApiClient.GetValuesAsync<TJson>();
	}
}
