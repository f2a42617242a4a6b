/*
 * Streams every record of one JSON type from the API by paging through its endpoint with the
 * default client. The token overload is the entry point. It yields an empty stream when there is
 * no default client and throws when the client has no endpoint for the type. Otherwise it walks
 * the pages and flattens them into single items.
 */
using System.Linq;
using Framework;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.TimeSolv;
using Task = System.Threading.Tasks.Task;

namespace UniversalMigrator.Common.TimeSolv.Agents;

public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token)
	{
		IAsyncEnumerable<TJson> ret = AsyncEnumerable.Empty<TJson>();
		if(ApiClients.DefaultClient is { } defaultApiClient)
		{
			ret = GetValuesAsync(defaultApiClient, Token);
		}
		return ret;
	}
	
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		if(ApiClient.TryGetEndpoint<TJson>() is { } Endpoint)
		{
			return GetValuesAsync(ApiClient, Endpoint, Token);
		}
		throw new OperationNotImplementedForTypeException<TJson>();
	}

	protected async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient          ApiClient,
														   Endpoint<TJson>    Endpoint,
														   CancellationToken  Token)
	{
		// The walker is copied with its thread count set to the shared web-request limit, which
		// the contact association query also uses.
		var walker = Endpoint.GetPageWalker() with
					 {
						 Threads = AgentConcurrency.WebRequests
					 };
		await foreach (var json in walker.AsItems(Token))
		{
			yield return json;
		}
	}
}
