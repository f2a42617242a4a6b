/*
 * Base synchronizer. Its scope is None and its SynchronizeAsync does nothing, returning a
 * completed task; subclasses override both members.
 */
namespace CYNOVIA.Clio.Caching.Operations;

public abstract class Synchronizer<TKey, TJson, TStorage>(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint)
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	protected CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint { get; } = CachedEndpoint;

	public virtual SynchronizationScope Scope => SynchronizationScope.None;

	public virtual Task SynchronizeAsync(CancellationToken Token)
	{
		return Task.CompletedTask;
	}

}
