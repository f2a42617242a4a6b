using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Common.Galnonix.Agents;

/// <summary>
/// Base for queries that list one JSON type with the default API client; nothing without one.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient)
		{
			await foreach (var Value in GetValuesAsync(ApiClient, Token).DefaultAwait())
				yield return Value;
		}
	}

	/// <summary>
	/// Lists every item through the client's endpoint for the type; a type without one throws.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
		=> (ApiClient.TryGetEndpoint<TJson>() ?? throw new OperationNotImplementedForTypeException<TJson>())
			.ListAsync(Token);
}
