using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

/// <summary>
/// Base for queries that read one JSON type with the default API client.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// How many pages a paged endpoint fetches at once; the default web request limit.
	/// </summary>
	protected virtual int GetMaxThreads() => AgentConcurrency.WebRequests;

	/// <summary>
	/// Yields nothing, rather than failing, when there is no default client.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			await foreach (var Value in GetValuesAsync(ApiClient, Token).WithCancellation(Token).DefaultAwait())
				yield return Value;
		}
	}

	/// <summary>
	/// Reads every item through the client's endpoint for the type.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> ApiClient.ListAllAsync<TJson>(GetMaxThreads(), Token);
}

public static class ApiClientEndpointExtensions
{
	/// <summary>
	/// Every item of the type, through the first endpoint of the client that reads it: a paged query
	/// (walked Threads pages at a time), a list, or one request for all (where a null answer gives
	/// nothing); a type that no endpoint reads throws.
	/// </summary>
	public static IAsyncEnumerable<TJson> ListAllAsync<TJson>(this ApiClient This, int Threads, CancellationToken Token)
	{
		if (This.TryGetQueryEndpoint<TJson>() is { } Query)
			return (Query.GetQueryAsync() with { Threads = Threads }).AsItems(Token);

		if (This.TryGetListEndpoint<TJson>() is { } List)
			return List.ListAsync(Token);

		if (This.TryGetAllEndpoint<TJson>() is { } All)
			return GetAllAsync(All, Token);

		throw new OperationNotImplementedForTypeException<TJson>();
	}

	private static async IAsyncEnumerable<TJson> GetAllAsync<TJson>(IGetAllEndpoint<TJson> Endpoint, [EnumeratorCancellation] CancellationToken Token)
	{
		foreach (var Value in (await Endpoint.GetAllAsync(Token).DefaultAwait()).EmptyIfNull())
			yield return Value;
	}
}
