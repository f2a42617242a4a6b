using Framework;
using System.Collections.Generic;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Common.Harvest.Agents;

/// <summary>
/// Loads the values of one kind once, through the default client, and keeps them by id.
/// </summary>
public abstract class ApiCache<TValue>
	: AsyncDictionary<long, TValue>
	where TValue : class
{
	public required ApiClientInfoResults ApiClients
	{
		init;
		protected get;
	}

	public required ILogger Logger
	{
		init;
		protected get;
	}

	/// <summary>
	/// Override to choose a different client per value type; returning null makes the cache load
	/// nothing.
	/// </summary>
	protected virtual ApiClient? GetApiClient(ApiClientInfoResults ApiClients)
	{
		return ApiClients.DefaultClient;
	}

	public ApiClient? GetApiClient()
	{
		return GetApiClient(ApiClients);
	}

	protected abstract IAsyncEnumerable<TValue> GetValuesAsync(ApiClient ApiClient);

	protected override async IAsyncEnumerable<TValue> GetValuesAsync()
	{
		var ApiClient = GetApiClient();
		// With no client available the cache ends up empty instead of throwing.
		if (ApiClient is null)
		{
			yield break;
		}
		await foreach (var Value in GetValuesAsync(ApiClient).DefaultAwait())
		{
			yield return Value;
		}
	}
}
