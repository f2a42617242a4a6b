using System.Runtime.CompilerServices;
using UniversalMigrator.Common.Time59.Agents;
using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Caching;

/// <summary>
/// Reads every value of one type through the default client; with no default client it yields
/// nothing.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient client)
		{
			await foreach (var result in GetValuesAsync(client, Token).DefaultAwait())
			{
				yield return result;
			}
		}
	}

	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		return ApiClient.GetValuesAsync<TJson>(Token);
	}
}
