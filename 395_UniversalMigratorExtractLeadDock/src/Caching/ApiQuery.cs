using System.Runtime.CompilerServices;
using System.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Caching;

/// <summary>
/// Streams every item of one JSON type from the default API client: all at once through a get-all
/// endpoint, or page by page through a query endpoint.
/// </summary>
/// <remarks>
/// Part-local: the common LeadDocket part holds no caching, and only this part uses it.
/// </remarks>
public abstract class ApiQuery<TKey, TJson> : AsyncQuery<TJson> where TJson : IHasId<TKey>
{
	public required Agents.ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Without a default client the query is empty.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			await foreach (var Item in GetValuesAsync(ApiClient, Token).WithCancellation(Token).DefaultAwait())
				yield return Item;
		}
	}

	/// <summary>
	/// A type that no get-all or query endpoint serves throws.
	/// </summary>
	protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		switch (ApiClient.GetEndpoint<TJson>())
		{
			case IGetAllEndpoint<TJson> GetAllEndpoint:
				foreach (var Item in (await GetAllEndpoint.GetAllAsync(Token).DefaultAwait()).EmptyIfNull())
					yield return Item;
				break;
			case IQueryEndpoint<TJson> QueryEndpoint:
				var Query = QueryEndpoint.GetQuery();
				Query.Threads = AgentConcurrency.WebRequests;
				await foreach (var Item in Query.WithCancellation(Token).DefaultAwait())
					yield return Item;
				break;
			default:
				throw new OperationNotImplementedForTypeException<TJson>();
		}
	}
}
