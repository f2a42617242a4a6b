/*
 * Reads a collection in Skip/Take pages. GetPageAsync fetches one page. GetQuery wraps the same
 * fetch in a ConcurrentPageWalker, whose callback turns a page number into an offset. Enumerating
 * the endpoint with await foreach walks the pages using the default 200-item request.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Zoho;

public abstract class PageEndpoint<TJson> : Endpoint<TJson>, IAsyncEnumerable<TJson>
{
	public Task<ImmutableArray<TJson>?> GetPageAsync(ListRequest Request, CancellationToken Token = default)
		=> InvokeAsync(Request, Token);

	protected virtual async Task<ImmutableArray<TJson>?> InvokeAsync(ListRequest Request, CancellationToken Token)
	{
		var url = UriFragment();
		// The request supplies the skip and limit parameters.
		var parameters = GetParameters([Request]);

		var values = await GetDataAsync<ImmutableArray<TJson>?>(url, parameters, Token).DefaultAwait();

		return Customize(values);
	}

	public ConcurrentPageWalker<TJson> GetQuery()
	    => GetQuery(ListRequests.Default);

	public ConcurrentPageWalker<TJson> GetQuery(ListRequest Request)
		=> new()
		{
			PageSize = Request.Take,
			SearchNextPageWhen = SearchNextPageWhen.PageSizeReached,

			GetPageAsync = async x =>
			{
				// The page offset is added to the request's own Skip. For example, with Skip 0 and
				// a page size of 200, page 2 asks for skip 400.
				var skip = x.Page * x.PageSize;

			    var req = Request with
				{
                    Skip = Request.Skip + skip
				};

			    var results = await InvokeAsync(req, x.Token).DefaultAwait();

				// More is true only for a full page. A short page or a null result reports that no
				// more pages follow.
				return new GetPageResponse<TJson>
				{
					More = results?.Length == x.PageSize,
					Values = results
				};
			}
		};

	public async IAsyncEnumerator<TJson> GetAsyncEnumerator(CancellationToken cancellationToken = default)
	{
		await foreach (var item in GetQuery().WithCancellation(cancellationToken).DefaultAwait())
			yield return item;
	}
}
