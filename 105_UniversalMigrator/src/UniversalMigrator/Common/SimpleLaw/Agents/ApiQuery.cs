/*
 * Streams the records of one JSON type from the default API client's endpoint for that type, with
 * request threads capped at the web-request concurrency setting.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		IAsyncEnumerable<TJson> values = AsyncEnumerable.Empty<TJson>();

		// When there is no default client, the result is an empty sequence instead of an
		// exception.
		if (ApiClients.DefaultClient is { } apiClient)
		{
			values = GetValuesAsync(apiClient, Token);
		}

		return values;
	}

	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		if (ApiClient.TryGetEndpoint<TJson>() is { } endpoint)
		{
			var pager = endpoint.GetQueryAsync() with
			{
				Threads = AgentConcurrency.WebRequests
			};

			return pager;
		}
		else
		{
			// This method is not an iterator, so it throws as soon as it is called, not when the
			// sequence is enumerated.
			throw new OperationNotImplementedForTypeException<TJson>();
		}
	}
}
