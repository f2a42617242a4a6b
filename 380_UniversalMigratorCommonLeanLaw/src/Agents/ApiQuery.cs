using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeanLaw;

namespace UniversalMigrator.Common.LeanLaw.Agents;

/// <summary>
/// Base for queries that read one JSON type from the service through the default client: a listing
/// endpoint gives its list, a paging one walks its queries one after another under the agents' web
/// request limit.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		// With no default client the query yields nothing instead of failing.
		var Values = AsyncEnumerable.Empty<TJson>();

		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Values = GetValuesAsync(ApiClient, Token);
		}

		return Values;
	}

	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token = default)
	{
		return ApiClient.GetEndpoint<TJson>() switch
		{
			IListAsyncArray<TJson> Endpoint => ListAsync(Endpoint, Token),
			IPageQueryAsync<TJson> Endpoint => WalkAsync(Endpoint, Token),
			_ => throw new OperationNotImplementedForTypeException<TJson>(),
		};
	}

	private static async IAsyncEnumerable<TJson> WalkAsync(IPageQueryAsync<TJson> Endpoint, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var Query in Endpoint.GetQueries())
		{
			await foreach (var Value in (Query with { Threads = AgentConcurrency.WebRequests }).AsItems(Token).DefaultAwait())
			{
				yield return Value;
			}
		}
	}

	private static async IAsyncEnumerable<TJson> ListAsync(IListAsyncArray<TJson> Endpoint, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var Value in await Endpoint.ListAsync(Token).DefaultAwait())
		{
			yield return Value;
		}
	}
}
