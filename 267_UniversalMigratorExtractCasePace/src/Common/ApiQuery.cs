using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer.Agents;
using UniversalMigrator.Connectivity.CasePacer;

namespace UniversalMigrator.Common.CasePacer;

/// <summary>
/// Streams every item of one JSON type from the default API client, page by page through the
/// type's query endpoint, or all at once through a list-all endpoint.
/// </summary>
/// <remarks>
/// Part-local: no part holds the common CasePacer caches, and only this part uses them.
/// </remarks>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Without a default client the query is empty; a type that no endpoint serves throws.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is not { } ApiClient)
			yield break;

		switch (ApiClient.GetEndpoint<TJson>())
		{
			case IQueryEndpoint<TJson> QueryEndpoint:
				var Query = QueryEndpoint.GetQuery();
				Query.Threads = AgentConcurrency.WebRequests;
				await foreach (var Item in Query.WithCancellation(Token).DefaultAwait())
					yield return Item;
				break;
			case IListAllEndpoint<TJson> ListAllEndpoint:
				foreach (var Item in (await ListAllEndpoint.ListAllAsync(Token).DefaultAwait()).EmptyIfNull())
					yield return Item;
				break;
			default:
				throw new OperationNotImplementedForTypeException<TJson>();
		}
	}
}
