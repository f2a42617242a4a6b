/*
 * Supplies the values of a string-keyed AsyncDictionary from an ApiClient. The parameterless
 * GetValuesAsync picks a client from the required ApiClients, which is DefaultClient unless
 * overridden. It then streams whatever the subclass loader yields for that client.
 */
using System.Runtime.CompilerServices;
using Framework;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;

namespace UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

public abstract class ListApiCache<TValue>
	: AsyncDictionary<string, TValue> where TValue : IHasId<string>
{
	public required ApiClientInfoResults ApiClients
	{
		protected get;
		init;
	}

	public required ILogger Logger
	{
		protected get;
		init;
	}

	/// <summary>
	/// Subclasses may override this to choose another client from the same results.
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
		ApiClient? ApiClient = GetApiClient();

		// With no client, the sequence ends empty rather than calling the abstract loader with
		// null.
		if (ApiClient is { })
		{
			await foreach (TValue CurrentValue in GetValuesAsync(ApiClient).DefaultAwait()) { yield return CurrentValue; }
		}
	}
}
