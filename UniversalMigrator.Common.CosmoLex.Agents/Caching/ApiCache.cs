using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

/// <summary>
/// Loads every item of one JSON type once, through the default client's endpoint for it, and keeps
/// them by id; empty without a default client.
/// </summary>
public abstract class ApiCache<TKey, TJson> : AsyncDictionary<TKey, TJson>
	where TKey : notnull
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync()
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			await foreach (var Value in ApiClient.GetEndpoint<TJson>().GetQueryAsync().DefaultAwait())
				yield return Value;
		}
	}
}
