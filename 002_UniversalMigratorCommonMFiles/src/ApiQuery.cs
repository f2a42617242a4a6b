using System.Runtime.CompilerServices;
using UniversalMigrator.Common.MFiles.Agents;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles;

/// <summary>
/// Base for queries that read one JSON type with the default API client in the resolved vault.
/// </summary>
public abstract class ApiQuery<TJson> : AsyncQuery<TJson>
{
	public required ApiClientInfoResults ApiClients { protected get; init; }

	public required ScopeResolverAgentResults Scopes { protected get; init; }

	protected abstract IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient, VaultJson Scope, CancellationToken Token);

	/// <summary>
	/// Yields nothing, rather than failing, when there is no default client or no resolved vault.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync([EnumeratorCancellation] CancellationToken Token)
	{
		if (ApiClients.DefaultClient is ApiClient ApiClient && Scopes.Value is VaultJson Scope)
		{
			await foreach (var Value in GetValuesAsync(ApiClient, Scope, Token).DefaultAwait())
				yield return Value;
		}
	}
}
