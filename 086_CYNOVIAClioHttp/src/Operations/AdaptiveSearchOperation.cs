/*
 * Runs a filtered search that starts with page-by-page results and can switch to an index search
 * that skips ids already returned. AdaptiveSearchOperation binds a filter to its page and index
 * search operations and builds a request from them. The request's EnumeratePagesAsync streams
 * page-search pages and collects their ids until a page limit or a record-count threshold is
 * reached. It then streams index-search pages with those ids excluded.
 */
using System.Collections.Immutable;
using System.Data;
using System.Runtime.CompilerServices;
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class AdaptiveSearchOperation<TKey, TJson>(PageSearchOperation<TKey, TJson> PageSearch, IndexSearchOperation<TKey, TJson> IndexSearch) where TJson : class, IHasId<TKey>
{
	protected PageSearchOperation<TKey, TJson> PageSearch { get; private set; } = PageSearch;

	protected IndexSearchOperation<TKey, TJson> IndexSearch { get; private set; } = IndexSearch;

	public AdaptiveSearchRequestByFilter<TKey, TJson> ByFilter(object Filter = null, AdaptiveSearchMode? Adapt = null) =>
		ByFilter<TJson>(Filter, Adapt);

	public AdaptiveSearchRequestByFilter<TKey, T> ByFilter<T>(object Filter = null, AdaptiveSearchMode? Adapt = null)
		where T : class, IHasId<TKey> =>
		new(Filter,
			Request => PageSearch.ByFilter<T>(Request),
			(Request, IdsToIgnore) => IndexSearch.ByFilter<T>(Request, IdsToIgnore),
			Adapt);
}

public class AdaptiveSearchRequestByFilter<TKey, TJson>(object Filter, Func<object, PageSearchRequestByFilter<TJson>> PageSearchByFilter, Func<object, ImmutableHashSet<TKey>, IndexSearchRequestByFilter<TKey, TJson>> IndexSearchByFilter, AdaptiveSearchMode? Adapt) : IEnumeratePagesAsync<TJson>
	where TJson : class, IHasId<TKey>
{
	protected object Filter { get; private set; } = Filter;

	protected Func<object, PageSearchRequestByFilter<TJson>> PageSearchByFilter { get; private set; } = PageSearchByFilter;

	protected Func<object, ImmutableHashSet<TKey>, IndexSearchRequestByFilter<TKey, TJson>> IndexSearchByFilter { get; private set; } = IndexSearchByFilter;

	/// <summary>
	/// A null mode becomes the enum's default value.
	/// </summary>
	protected AdaptiveSearchMode Adapt { get; private set; } = Adapt.GetValueOrDefault();

	public async IAsyncEnumerable<PageListResponseJson<TJson>> EnumeratePagesAsync(bool ThrowOnException = true, [EnumeratorCancellation] CancellationToken Token = default)
	{
		long MaxPage = Configuration.AdaptiveSearch.PageDepth.Max;
		var Ids = new HashSet<TKey>();
		bool ContinueWithIndexSearch = false;
		int PageCount = 0;

		await foreach (var Item in PageSearchByFilter.Invoke(Filter).EnumeratePagesAsync(ThrowOnException, Token).DefaultAwait())
		{
			// Ids are gathered before the page is yielded, so the index search can skip every
			// record already returned; a page with null Data adds none.
			Ids.Add([.. Item.Data.EmptyIfNull().Select(x => x.Id)]);

			PageCount++;

			// The page is yielded before the checks below, so the page that triggers the switch is
			// still returned to the caller.
			yield return Item;

			if (PageCount < MaxPage)
			{
				// In WhenPredicted mode a large reported total ends page search early. For
				// example, if the first page reports more records than the threshold, only that
				// page comes from page search and the rest comes from index search.
				if (Adapt == AdaptiveSearchMode.WhenPredicted && Item.Meta?.Records is long Records && Records > Configuration.AdaptiveSearch.WhenPredictedThreshold)
				{
					ContinueWithIndexSearch = true;
					break;
				}
			}
			else
			{
				// At the page limit, index search follows only if the page reports a next link;
				// without one, page search has already returned everything.
				if ((Item.Meta?.Paging?.Next).IsNotBlank())
				{
					ContinueWithIndexSearch = true;
				}

				break;
			}
		}

		if (ContinueWithIndexSearch)
		{
			PageCount = 0;

			// The collected ids are copied into an immutable set passed as the ids to ignore.
			await foreach (var Item in IndexSearchByFilter.Invoke(Filter, ImmutableHashSet.Create([.. Ids])).EnumeratePagesAsync(ThrowOnException, Token).DefaultAwait())
			{
				yield return Item;
			}
		}
	}
}
