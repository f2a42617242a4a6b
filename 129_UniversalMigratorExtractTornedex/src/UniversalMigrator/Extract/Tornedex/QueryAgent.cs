/*
 * Streams items of type TData from the source API for query-based agents. The default client is
 * looked up first, and then its endpoint for TData. That endpoint's node walker is copied with its
 * thread count taken from the web request concurrency and then enumerated item by item. Each step
 * is virtual, so subclasses can replace the client, endpoint or walker handling.
 */
using System.Net.Http;

namespace UniversalMigrator.Extract.Tornedex;

internal abstract class QueryAgent<TData, TOptions> : Agent<TData, TOptions>
	where TData : JsonBase, new()
	where TOptions : class
{
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		var Result = AsyncEnumerable.Empty<TData>();

		// With no default client the agent yields an empty sequence instead of failing.
		if (ApiClients.DefaultClient is { } ApiClient)
		{
			Result = GetItemsAsync(ApiClient, Token);
		}

		return Result;
	}

	protected virtual IAsyncEnumerable<TData> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
	{
		var Result = AsyncEnumerable.Empty<TData>();

		// This overload is not an iterator, so a missing endpoint throws as soon as it is called,
		// before enumeration starts.
		if (ApiClient.TryGetEndpoint<TData>() is { } Endpoint)
		{
			Result = GetItemsAsync(ApiClient, Endpoint, Token);
		}
		else
		{
			throw new OperationNotImplementedForTypeException<TData>();
		}

		return Result;
	}

	protected virtual async IAsyncEnumerable<TData> GetItemsAsync(ApiClient ApiClient, TableEndpointBase<TData> Endpoint, [EnumeratorCancellation] CancellationToken Token)
	{
		var NodeWalker = await GetNodeWalkerAsync(ApiClient, Endpoint, Token).DefaultAwait();

		// The with expression copies the walker with Threads overridden, leaving the walker
		// returned by GetNodeWalkerAsync unchanged.
		await foreach (var Item in (NodeWalker with
		{
			Threads = AgentConcurrency.WebRequests
		}).AsItems(Token).DefaultAwait())
		{
			yield return Item;
		}
	}

	protected virtual async Task<ConcurrentNodeWalker<TData>> GetNodeWalkerAsync(ApiClient ApiClient, TableEndpointBase<TData> Endpoint, CancellationToken Token)
	{
		return await Endpoint.GetNodeWalkerAsync(Token).DefaultAwait();
	}
}
