using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// Loads the values of one kind once, through the default client, and keeps them by id.
/// </summary>
public abstract class ApiCache<TKey, TValue> : AsyncDictionary<TKey, TValue>
	where TKey : notnull
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// By default every value that the client's endpoint for the type reads.
	/// </summary>
	protected virtual IAsyncEnumerable<TValue> GetValuesAsync(ApiClient ApiClient)
		=> ApiClient.ListAllAsync<TValue>(AgentConcurrency.WebRequests, default);

	/// <summary>
	/// With no default client the cache ends up empty instead of throwing.
	/// </summary>
	protected override async IAsyncEnumerable<TValue> GetValuesAsync()
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			await foreach (var Value in GetValuesAsync(ApiClient).DefaultAwait())
				yield return Value;
		}
	}
}

/// <summary>
/// Loads (id, value) pairs once, through the default client, and keeps the values by id.
/// </summary>
public abstract class ApiCache<TKey, TValue, TInput> : AsyncDictionary<TKey, TValue, TInput>
	where TKey : notnull
	where TInput : ITuple
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override TKey GetId(TInput Input) => (TKey)Input[0]!;

	protected override TValue GetValue(TInput Input) => (TValue)Input[1]!;

	protected abstract IAsyncEnumerable<TInput> GetValuesAsync(ApiClient ApiClient);

	/// <summary>
	/// With no default client the cache ends up empty instead of throwing.
	/// </summary>
	protected override async IAsyncEnumerable<TInput> GetValuesAsync()
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			await foreach (var Value in GetValuesAsync(ApiClient).DefaultAwait())
				yield return Value;
		}
	}
}
