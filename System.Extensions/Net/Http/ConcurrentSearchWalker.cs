using System.Runtime.CompilerServices;

namespace System.Net.Http;

/// <summary>
/// Walks a search prefix by prefix, breadth first: each prefix that <see cref="Terms"/> expands to
/// is searched, up to <see cref="Threads"/> at once (1 by default), and a prefix whose page says
/// there may be more (<see cref="QueryWalker{TRow}.SearchNextPageWhen"/>, by default a full page) is
/// searched again one term longer. An item found under an earlier prefix (by id) is skipped; no
/// terms, no search.
/// </summary>
public record ConcurrentSearchWalker<TRow, TTerm> : QueryWalker<TRow>
{
	public int? Threads { get; set; }

	public ConcurrentSearchEnumerable<TTerm>? Terms { get; set; }

	public Func<GetPageRequest<ImmutableArray<TTerm>>, Task<GetSearchResponse<TRow>>> GetPageAsync { get; set; } = null!;

	public override async IAsyncEnumerable<TRow> AsItems([EnumeratorCancellation] CancellationToken Token = default)
	{
		var When = SearchNextPageWhen ?? Http.SearchNextPageWhen.PageSizeReached;
		var Ids = new HashSet<object>();
		var Index = 0;
		var Prefixes = Terms?.Expand().ToList() ?? [];

		while (Prefixes.Count > 0 && Token.ShouldContinue())
		{
			var Longer = new List<ConcurrentSearchEnumerable<TTerm>>();
			var Pages = Prefixes.ToAsyncEnumerable().ConvertAsync(async x => (Prefix: x, Response: await GetPageAsync(new()
			{
				Page = x.Path,
				PageIndex = Interlocked.Increment(ref Index) - 1,
				PageSize = PageSizeOrDefault,
				Token = Token,
			}).ConfigureAwait(false)), () => Threads ?? 1);

			await foreach (var (Prefix, Response) in Pages.ConfigureAwait(false))
			{
				foreach (var Item in NewItems(Response, Ids))
				{
					yield return Item;
				}

				if (WantsNextPage(Response, When))
				{
					Longer.AddRange(Prefix.Expand());
				}
			}

			Prefixes = Longer;
		}
	}
}
