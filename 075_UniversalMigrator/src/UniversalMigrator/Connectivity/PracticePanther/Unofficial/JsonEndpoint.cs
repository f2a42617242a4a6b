/*
 * Fetches the records at a route fragment through the inherited PageAsync, sending paging query
 * arguments, and streams them back. ListAsync makes one request for page 1 with a page size of
 * 99999. PageListAsync walks pages of 1000 from page 1 and stops after a page adds no unseen Id.
 */
using System.Collections.Immutable;

using static Weltalor.Endpoints.Json;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class JsonEndpoint<TJson>(ApiClient ApiClient, string Fragment) : Endpoint(ApiClient)
	where TJson : IHasId<string>
{
	protected string Fragment { get; } = Fragment;

	public virtual async IAsyncEnumerable<TJson> ListAsync() {
		ListResponseJson<TJson> Response = await PageAsync().DefaultAwait();

		foreach(TJson Element in Response.Data) {
			yield return Element;
		}
	}

	protected async IAsyncEnumerable<TJson> PageListAsync() {
		HashSet<string> Loaded = [];
		bool FetchAny = true;

		for(int PageIndex = 1, PageSize = 1000; FetchAny; PageIndex += 1) {
			var Args = PageAsyncArgs(PageIndex, PageSize);

			FetchAny = false;
			ListResponseJson<TJson> Response = await PageAsync(Args).DefaultAwait();

			foreach(TJson Element in Response.Data) {
				// The loop ends when a page brings no new id, not only when a page is empty, so a
				// page that only repeats earlier ids also stops it. Duplicate ids are never
				// yielded.
				if(Loaded.Add(Element.Id)) {
					FetchAny = true;

					yield return Element;
				}
			}
		}
	}

	public virtual Task<ListResponseJson<TJson>> PageAsync(IDictionary<string, string> args = null) {
		// Null args falls back to page 1 with size 99999.
		args ??= PageAsyncArgs();

		return PageAsync<TJson>(Fragment, args);
	}

	protected virtual IDictionary<string, string> PageAsyncArgs(long Page = 1, long PageSize = 99999) =>
		new Dictionary<string, string>() {
			[FilterField] = string.Empty,
			[Pagination] = $"{Page}",
			[PageSizeField] = $"{PageSize}",
			[ValueField] = string.Empty,
			[RuleField] = string.Empty,
		};
}
