/*
 * Adds the Delete flag to the inherited updated-since scope and runs the inherited updated-since
 * routine.
 */
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Caching.Operations;

public class PurgeSynchronizer<TKey, TJson, TStorage>(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint) : UpdatedSinceSynchronizer<TKey, TJson, TStorage>(CachedEndpoint)
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	public override SynchronizationScope Scope => base.Scope | SynchronizationScope.Delete;

	public override async Task SynchronizeAsync(CancellationToken Token)
	{
		// Passes the caller's token through to the inherited routine.
		await base.SynchronizeUpdatedSinceAsync(Token: Token);
	}

}
