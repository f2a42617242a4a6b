using UniversalMigrator.Agents;
using UniversalMigrator.Common.Obvano.Agents;
using UniversalMigrator.Connectivity.Obvano;

namespace UniversalMigrator.Common.Obvano.Caching;

/// <summary>
/// Streams every record of one kind through the default client: the whole list from a list
/// endpoint, or page by page from a paged one. Empty when no client signed in.
/// </summary>
/// <remarks>
/// The tree holds no common part for this service, and only this part reads it, so it stands here.
/// </remarks>
public class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is not { } ApiClient)
		{
			yield break;
		}

		await foreach (var Item in GetValuesAsync(ApiClient, Token).DefaultAwait())
		{
			yield return Item;
		}
	}

	/// <summary>
	/// A kind that the client has no endpoint for throws <see cref="OperationNotImplementedForTypeException{T}"/>.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token) => ApiClient.GetEndpoint<TJson>() switch
	{
		IGetAllEndpoint<TJson> Endpoint => ListAsync(Endpoint.ListAsync(Token)),
		IQueryAllEndpoint<TJson> Endpoint => Endpoint.GetQuery() with { Threads = AgentConcurrency.WebRequests },
		_ => throw new OperationNotImplementedForTypeException<TJson>(),
	};

	/// <summary>
	/// The items of a list that the service sent in one piece; a missing list gives none.
	/// </summary>
	protected static async IAsyncEnumerable<T> ListAsync<T>(Task<ImmutableArray<T>?> List)
	{
		foreach (var Item in (await List.DefaultAwait()).EmptyIfNull())
		{
			yield return Item;
		}
	}
}
