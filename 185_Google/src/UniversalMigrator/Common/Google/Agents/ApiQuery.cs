/*
 * Streams JSON values from the Google API using the default client in ApiClients, passing the
 * per-client enumeration through the shared HTTP request queue. The keyed subclass keeps only
 * values whose Id is included by Filter_Ids. Its per-client method throws for any type that does
 * not override it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using System.Collections.Generic;

namespace UniversalMigrator.Common.Google.Agents;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }
	public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }
	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		IAsyncEnumerable<TJson> Values = AsyncEnumerable.Empty<TJson>();
		// Without a default client no request is made and the query yields an empty sequence.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Values = GetValuesAsync(ApiClient, Token)
				.WithQueue(Concurrent_Http_Requests);
		}
		return Values;
	}

	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(UniversalMigrator.Connectivity.Google.ApiClient ApiClient, CancellationToken Token);
}

public abstract class ApiQuery<TKey, TJson> : ApiQuery<TJson>
	where TJson : JsonBase<TKey>, new()
{
	public required Filter_Ids<TJson, TKey> Filter_Ids { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
		=> base.GetValuesAsync(Token)
		.Where(x =>  Filter_Ids.Includes(x.Id));

	protected override IAsyncEnumerable<TJson> GetValuesAsync(UniversalMigrator.Connectivity.Google.ApiClient ApiClient, CancellationToken Token) => throw new OperationNotImplementedForTypeException<TJson>();
	
	protected virtual Endpoint<TJson>? TryGetEndpoint(UniversalMigrator.Connectivity.Google.ApiClient ApiClient) => ApiClient.TryGetEndpoint<TJson>();
}
