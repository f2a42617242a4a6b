namespace System.Net.Http;

/// <summary>
/// Walkers made without a query. Part-local until System.Extensions holds it beside
/// <see cref="ConcurrentPageWalker{TKey, TRow}"/>.
/// </summary>
internal static class ConcurrentPageWalkers
{
	/// <summary>A walker that yields no items: its first page is empty.</summary>
	public static ConcurrentPageWalker<TKey, TRow> Empty<TKey, TRow>() => new()
	{
		GetPageAsync = x => Task.FromResult(GetPageResponse<TRow>.FromValue(ImmutableArray<TRow>.Empty)),
	};
}
