/*
 * Reads the event stream one page per call under an async lock, so concurrent calls never share
 * the enumerator. The first call after the stream was exhausted, or the very first call, opens a
 * new enumerator and also runs the inherited updated-since routine.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using CYNOVIA.Clio.Entities.Json;
using Nito.AsyncEx;

namespace CYNOVIA.Clio.Caching.Operations;

public class EventsSynchronizer<TKey, TJson, TStorage>(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint) : PurgeSynchronizer<TKey, TJson, TStorage>(CachedEndpoint)
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	private IAsyncEnumerator<PageListResponseJson<TJson>> PageWalker = null;
	private AsyncLock SyncLock = new();

	public override SynchronizationScope Scope => SynchronizationScope.AddUpdateDelete;

	public override async Task SynchronizeAsync(CancellationToken Token)
	{
		using var Locked = await SyncLock.LockAsync(Token).ConfigureAwait(false);
		var SendBulk = false;

		if(PageWalker == null)
		{
			PageWalker = CachedEndpoint.EventStream.AsPages().GetAsyncEnumerator();
			SendBulk = true;
		}

		// Read the first page before the bulk pass is run.
		var More = await PageWalker.MoveNextAsync();

		if(SendBulk)
		{
			await base.SynchronizeUpdatedSinceAsync();
		}

		if(!More)
		{
			// Cleared so that the next call reopens the stream and runs the bulk pass again.
			PageWalker = null;
		}
	}

}
