/*
 * Puts a cache in front of AttributeDefinitionEndpoint listing. ListAsync goes through a
 * CachedOperation keyed by RepositoryCacheKey(), and AddAsync clears that cache after adding so
 * the next list call fetches fresh data.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.NetDocuments;

public class
	AttributeDefinitionEndpointCached:
	EndpointCached
{
	protected
		AttributeDefinitionEndpoint
		Endpoint
	{
		get;
	}

	protected
		CachedOperation<string, ImmutableArray<AttributeDefinitionJson>>
		List
	{
		get;
	}

	public AttributeDefinitionEndpointCached(AttributeDefinitionEndpoint Endpoint)
	{
		this.Endpoint = Endpoint;

		List = new(InternalListAsync, RepositoryCacheKey());
	}

	protected
		Task<ImmutableArray<AttributeDefinitionJson>>
		InternalListAsync(
			string RepositoryId)
	{
		return
			Endpoint
				.ListAsync(
					RepositoryId);
	}

	public
		Task<ImmutableArray<AttributeDefinitionJson>>
		ListAsync(
			AttributeDefinitionListRequest Request,
			CancellationToken Token = default)
	{
		return
			ListAsync(
				Request.RepositoryId,
				Token);
	}

	public
		Task<ImmutableArray<AttributeDefinitionJson>>
		ListAsync(
			string RepositoryId,
			CancellationToken Token = default)
	{
		// The token is not passed on, so the cached list call cannot be cancelled through it.
		Token.Ignore();

		return
			List
				.InvokeAsync(
					RepositoryId);
	}

	public async Task<AttributeDefinitionJson> AddAsync(AttributeDefinitionAddRequest Request, CancellationToken Token = default)
	{
		var ret = await Endpoint.AddAsync(Request, Token);

		// The cache is cleared only after a successful add; if the add throws, the cache is left
		// as it is.
		await List.ClearCacheAsync();

		return ret;
	}
}
