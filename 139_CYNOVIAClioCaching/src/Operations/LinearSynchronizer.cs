/*
 * Reconciles the cache by deletion. It pages through every remote item, collects the ids that
 * still exist, and purges each cached entry whose key was not seen. No new or changed items are
 * written to the cache.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using CYNOVIA.Clio.Http.Operations;
using Z.EntityFramework.Extensions;

namespace CYNOVIA.Clio.Caching.Operations;

public class LinearSynchronizer<TKey, TJson, TStorage>(CachedEndpoint<TKey, TJson, TStorage> CachedEndpoint) : Synchronizer<TKey, TJson, TStorage>(CachedEndpoint)
	where TJson : JsonBase<TKey, TJson>
	where TStorage : StorageBase<TKey, TJson>, new()
{
	public override SynchronizationScope Scope => SynchronizationScope.AddUpdateDelete;

	public override async Task SynchronizeAsync(CancellationToken Token)
	{
		var LinearFilters = RequestJson.Empty() + FilterRequests.OrderBy_Id(SortOrder.Ascending) + CachedEndpoint.WithoutCaching.GetPage.Uri.DefaultFilters; // Get all items in id ascending order
		var FoundIds = new HashSet<TKey>();
		var PageWalker = CachedEndpoint.PageSearch.AsPages(LinearFilters);

		// The cached keys are captured before paging, so only entries present at this point can be
		// judged dead.
		var FoundPaAdapter = await CachedEndpoint.Cache.WhereBaseAsync();

		await foreach(var Page in PageWalker)
		{
			// Empty pages, or pages whose data is not an ImmutableArray, add no ids.
			if(Page.Data is ImmutableArray<TJson> Items && Items.Length > 0)
			{
				var FoundId = Items.Select(x => x.Id).ToHashSet();
				FoundIds.Add(FoundId);
			}
		}

		// If the remote listing yields no ids, every captured cached key ends up here and is
		// purged.
		var DeadIds = FoundPaAdapter.Keys
			.Where(x => !FoundIds.Contains(x))
			.ToHashSet();

		await CachedEndpoint.Cache.PurgeAsync(x => DeadIds.Contains(x.Id));

	}

}
