/*
 * Supplies the values of an async dictionary from the TimeSolv API through the default client in
 * ApiClients, and gives an empty value stream when there is no default client. Subclasses choose
 * how values are fetched for a client. The three-parameter form returns its injected query without
 * using the client argument.
 */
using System.Linq;
using System.Threading.Tasks;
using Framework;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.TimeSolv;
using Task = System.Threading.Tasks.Task;

namespace UniversalMigrator.Common.TimeSolv.Agents;

public abstract class ApiCache<TKey, TJson> : AsyncDictionary<TKey, TJson>
{
	public required ApiClientInfoResults  ApiClients { protected get; init; }
	public required Framework.ILogger 			  Logger     { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync()
	{
		IAsyncEnumerable<TJson> ret = AsyncEnumerable.Empty<TJson>();
		if(ApiClients.DefaultClient is { } defaultApiClient)
		{
			ret = GetValuesAsync(defaultApiClient);
		}
		return ret;
	}

	/// <summary>
	/// This is the fallback: a cache that neither overrides this method nor uses the query form
	/// throws here for its JSON type.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		throw new OperationNotImplementedForTypeException<TJson>();
	}
}

public abstract class ApiCache<TKey, TJson, TQuery> : ApiCache<TKey, TJson> where TQuery : AsyncQuery<TJson>
{
	public required TQuery Query { protected get; init; }

	protected override IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		return Query;
	}
}
