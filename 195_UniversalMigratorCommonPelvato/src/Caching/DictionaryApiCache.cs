using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Pelvato.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// Base for dictionaries that cache records read through the default API client; with no default
/// client the cache stays empty.
/// </summary>
public abstract class DictionaryApiCache<TKey, TJson> : AsyncDictionary<TKey, TJson>
	where TKey : notnull
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required Concurrent_Http_Requests_Queue Concurrent_Http_Requests { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync()
	{
		if (ApiClients.DefaultClient is { } ApiClient)
			await foreach (var Value in GetValuesAsync(ApiClient).DefaultAwait())
				yield return Value;
	}

	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient);
}
