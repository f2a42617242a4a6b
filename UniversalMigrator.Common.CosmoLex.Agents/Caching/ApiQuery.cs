using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

/// <summary>
/// Base for queries that page through one JSON type with the default API client; nothing without
/// one.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			await foreach (var Value in GetValuesAsync(ApiClient, Token).WithCancellation(Token).DefaultAwait())
				yield return Value;
		}
	}

	/// <summary>
	/// Every item of the client's endpoint for the type, page by page.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> ApiClient.GetEndpoint<TJson>().GetQueryAsync();
}
