/*
 * Generic base for endpoints that return JSON of type TJson. Each subclass supplies only a path
 * fragment, and single-item lookup, offset-based listing and full enumeration are built on it.
 * Page numbers become skip offsets, and query pairs are escaped and appended to the list fragment.
 * Enumeration drives a concurrent page walker that calls PageAsync for pages of 1000.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using static a.p;

namespace UniversalMigrator.Connectivity.Keap;

public abstract class JsonEndpoint<TJson>
	: Endpoint
	where TJson : class
{
	protected abstract string GetFragment();
	
	/// <summary>
	/// Override when lists are served from a different path than single items; by default both use
	/// the same fragment.
	/// </summary>
	protected virtual string ListFragment() => GetFragment();
	
	public Task<TJson?> GetAsync(string Id, CancellationToken token = default)
	{
		return GetJsonAsync<TJson>(GetFragment() + kf() + Id, token);
	}
	public Task<ImmutableArray<TJson>> PageAsync(long Page, long PageSize, CancellationToken token = default)
	{
		// Page is zero-based: page 0 skips nothing, and page 2 with a page size of 1000 skips 2000
		// items.
		return ListAsync(Page * PageSize, PageSize, token);
	}
	public Task<ImmutableArray<TJson>> ListAsync(long Skip, long Take, CancellationToken token = default)
	{
		var Query = new List<KeyValuePair<string, string>>()
		{ KeyValuePair.Create(kg(), $"{Skip}"),
		  KeyValuePair.Create(kh(), $"{Take}") };
		return ListAsync(Query, token);
	}
	public virtual async Task<ImmutableArray<TJson>> ListAsync(IEnumerable<KeyValuePair<string, string>> Query, CancellationToken token = default)
	{
		var Url = ListFragment();
		foreach (var (index, (x, y)) in Query.WithIndexes())
		{
			// The first pair gets a different leading separator than later ones, and an empty
			// query leaves the list fragment unchanged.
			var ch = (index == 0 ? mw() : mv()) + Uri.EscapeDataString(x) + mx();
			Url += ch + Uri.EscapeDataString(y);
		}
		return await ListAsync(Url, token).DefaultAwait();
	}
	protected virtual async Task<ImmutableArray<TJson>> ListAsync(string Url,
		CancellationToken token = default)
	{
		return await GetResponseListAsync<TJson>(Url, token).DefaultAwait();
	}
	public async IAsyncEnumerable<TJson> EnumerateAsync(
		CancellationToken token = default)
	{
		async Task<GetPageResponse<TJson>> FetchPageAsync(GetPageRequest<int> Request)
		{
			var page = await PageAsync(Request.Page, Request.PageSize, Request.Token).DefaultAwait();
			return new GetPageResponse<TJson> { Values = page };
		}
		var walker = new ConcurrentPageWalker<long,TJson>();
		// Every request the walker makes asks PageAsync for 1000 items.
		walker.PageSize = 1000;
		walker.GetPageAsync = FetchPageAsync;
		await foreach (var item in walker.AsItems(token).DefaultAwait())
		{
			yield return item;
		}
	}
}
