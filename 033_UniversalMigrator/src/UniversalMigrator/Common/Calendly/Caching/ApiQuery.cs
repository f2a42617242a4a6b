using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Common.Calendly.Agents;
using UniversalMigrator.Connectivity.Calendly;

namespace UniversalMigrator.Common.Calendly.Caching;

/// <summary>
/// Base for queries that read one JSON type with the default API client.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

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
	/// Lists every item through the client's list endpoint for the type; a type without one throws.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> (ApiClient.TryGetEndpoint<TJson>() ?? throw new OperationNotImplementedForTypeException<TJson>())
			.ListAsync(Token);
}
