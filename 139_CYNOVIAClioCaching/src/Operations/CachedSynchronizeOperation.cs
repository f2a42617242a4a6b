/*
 * Builds an ordered chain of synchronizers for one endpoint and runs the first one that fits a
 * requested scope. On the AU shard the chain starts with the linear synchronizer, and on any other
 * shard with the events synchronizer; the updated-since and purge synchronizers always follow.
 * SynchronizeAsync walks the available chain in order. A synchronizer that throws
 * NotImplementedException is dropped for the life of this instance and the next is tried, while
 * any other exception reaches the caller.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Uris;
using Nito.AsyncEx;

namespace CYNOVIA.Clio.Caching.Operations;

public class CachedSynchronizeOperation<TKey, TJson, TStorage> : CachedOperation<TKey, TJson, TStorage>
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	public ImmutableList<Synchronizer<TKey, TJson, TStorage>> AllSynchronizers { get; private set; }
	public ImmutableList<Synchronizer<TKey, TJson, TStorage>> AvailableSynchronizers { get; private set; }
	public LinearSynchronizer<TKey, TJson, TStorage> LinearSynchronizer { get; private set; }
	public UpdatedSinceSynchronizer<TKey, TJson, TStorage> UpdatedSinceSynchronizer { get; private set; }
	public PurgeSynchronizer<TKey, TJson, TStorage> PurgeSynchronizer { get; private set; }
	public EventsSynchronizer<TKey, TJson, TStorage> EventsSynchronizer { get; private set; }

	public CachedSynchronizeOperation(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint, Endpoint<TKey, TJson> Endpoint, TableAccessor<TKey, TJson, TStorage> Table)
		: base(CachedEndpoint, Endpoint, Table)
	{
		LinearSynchronizer = new(CachedEndpoint);
		UpdatedSinceSynchronizer = new(CachedEndpoint);
		PurgeSynchronizer = new(CachedEndpoint);
		EventsSynchronizer = new(CachedEndpoint);

		// Order matters, because SynchronizeAsync runs the first matching entry, so the
		// shard-specific synchronizer is preferred over the generic ones.
		var Synchronizers = new List<Synchronizer<TKey, TJson, TStorage>>();

		if(Endpoint.ApiClient.Shard == Shards.AU)
		{
			Synchronizers.Add(LinearSynchronizer);
		}
		else
		{
			Synchronizers.Add(EventsSynchronizer);
		}

		Synchronizers.Add(UpdatedSinceSynchronizer);
		Synchronizers.Add(PurgeSynchronizer);

		AllSynchronizers = ImmutableList.Create(Synchronizers.ToArray());
		AvailableSynchronizers = AllSynchronizers;
	}

	public async Task<Synchronizer<TKey, TJson, TStorage>> SynchronizeAsync(SynchronizationScope Scope = SynchronizationScope.None, CancellationToken Token = default)
	{
		Synchronizer<TKey, TJson, TStorage> ret = null;

		while(ret == null && AvailableSynchronizers.Count > 0)
		{
			// HasFlag is true only when every bit of the requested scope is set in the
			// synchronizer's scope, and the None scope matches every synchronizer.
			var AppropriateSynchronizers = AvailableSynchronizers
				.Where(x => x.Scope.HasFlag(Scope) || Scope == SynchronizationScope.None)
				.ToLinkedList();

			var Synchronizer = AppropriateSynchronizers.FirstOrDefault();

			if(Synchronizer == null)
			{
				// No remaining synchronizer covers the scope, so the loop ends and the exception
				// below is thrown.
				break;
			}

			try
			{
				await Synchronizer.SynchronizeAsync(Token);
				ret = Synchronizer;
			}
			catch(NotImplementedException)
			{
				// The removal is stored on this instance, so later calls skip this synchronizer as
				// well.
				AvailableSynchronizers = AvailableSynchronizers.Remove(Synchronizer);
			}
			catch(Exception)
			{
				throw;
			}
		}

		if(ret == null)
		{
			// Reached when every candidate was removed or none matched the scope.
			throw new Exception("No synchronizers support the given scopes");
		}

		return ret;
	}

}
