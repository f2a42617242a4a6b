using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Caching;

/// <summary>
/// Base for queries that read one JSON type with the default API client, signed in as the default
/// user.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	/// <summary>
	/// Yields nothing, rather than failing, when there is no default client or no default user.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient && ApiClients.DefaultUser is UserJson User)
		{
			await foreach (var Value in GetValuesAsync(ApiClient, User, Token).DefaultAwait())
				yield return Value;
		}
	}

	/// <summary>
	/// Lists every item through the client's list endpoint for the type; a type without one throws.
	/// </summary>
	protected virtual IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
		=> (ApiClient.TryGetListEndpoint<TJson>() ?? throw new OperationNotImplementedForTypeException<TJson>())
			.ListAsync(Token);
}
