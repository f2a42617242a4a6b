/*
 * Caches values keyed by string id, loaded through a PracticePanther API client; subclasses supply
 * the per-client fetch and may override which client is used.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

public abstract class ApiCache<TValue> : AsyncDictionary<string, TValue>
	where TValue : IHasId<string>
{
	protected abstract IAsyncEnumerable<TValue> GetValuesAsync(ApiClient ApiClient);

	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required ILogger Logger { protected get; init; }

	protected virtual ApiClient? GetApiClient(ApiClientInfoResults ApiClients)
	{
		return ApiClients.DefaultClient;
	}

	public ApiClient? GetApiClient()
	{
		return GetApiClient(ApiClients);
	}

	/// <summary>
	/// Yields nothing when no client resolves, so a missing default client gives an empty cache
	/// rather than an error.
	/// </summary>
	protected override async IAsyncEnumerable<TValue> GetValuesAsync()
	{
		if (GetApiClient() is { } ApiClient)
		{
			await foreach (TValue Value in GetValuesAsync(ApiClient).DefaultAwait())
			{
				yield return Value;
			}
		}
	}
}
