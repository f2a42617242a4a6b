/*
 * Base for caches that load themselves from a remote API: the parameterless GetValuesAsync picks a
 * client, the client supplies the endpoint for TJson, and every item of that endpoint's query is
 * streamed into the cache. Subclasses can override each step to change the client or the query.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.Lawmatics;
using Framework;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public abstract class ApiCache<TJson> : AsyncDictionary<string, TJson>
where TJson : JsonBase, new()
{
	public required ApiClientInfoResults ApiClients { protected get; init; }
	public required ILogger Logger { protected get; init; }

	protected virtual ApiClient GetApiClient(ApiClientInfoResults ApiClients)
	{
		return ApiClients.DefaultClient;
	}

	protected override IAsyncEnumerable<TJson> GetValuesAsync()
	{
		// Stays empty when there is no client info or no client, so the cache loads nothing
		// instead of throwing.
		IAsyncEnumerable<TJson> Result = AsyncEnumerable.Empty<TJson>();

		if (ApiClients is not null)
		{
			var ApiClient = GetApiClient(ApiClients);
			if (ApiClient is not null)
			{
				Result = GetValuesAsync(ApiClient);
			}
		}

		return Result;
	}

	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		var Endpoint = ApiClient.GetEndpoint<TJson>();
		return GetValuesAsync(Endpoint);
	}

	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(Endpoint<TJson> Endpoint)
	{
		// The query is copied with its thread count set to the shared web request concurrency
		// before its items are streamed.
		return (Endpoint.GetQuery() with
		{
			Threads = AgentConcurrency.WebRequests
		}).AsItems();
	}
}
