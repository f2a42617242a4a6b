namespace System.Net.Http;

/// <summary>
/// Base of the walkers that fetch a query page by page and yield its items: enumerate it, or
/// <see cref="AsItems"/>. Items with an id (<see cref="GetId"/>) already yielded are skipped, as
/// pages may overlap.
/// </summary>
public abstract record QueryWalker<TRow> : IAsyncEnumerable<TRow>
{
	/// <summary>Items per page; 100 when not given.</summary>
	public int? PageSize { get; set; }

	/// <summary>When to ask for the next page; each walker has its default.</summary>
	public SearchNextPageWhen? SearchNextPageWhen { get; set; }

	/// <summary>The id of an item, for skipping repeats; none by default.</summary>
	public Func<TRow, object?>? GetId { get; set; }

	protected int PageSizeOrDefault => PageSize ?? 100;

	public abstract IAsyncEnumerable<TRow> AsItems(CancellationToken Token = default);

	public IAsyncEnumerator<TRow> GetAsyncEnumerator(CancellationToken Token = default) => AsItems(Token).GetAsyncEnumerator(Token);

	/// <summary>The items of the page that were not yielded before (by id).</summary>
	protected IEnumerable<TRow> NewItems(GetPageResponse<TRow> Page, HashSet<object> Ids) =>
		Page.Values.EmptyIfNull().Where(x => GetId?.Invoke(x) is not { } Id || Ids.Add(Id));

	/// <summary>
	/// Whether the page after this one is wanted: not after a missing page; as More says when given;
	/// else as When says.
	/// </summary>
	protected bool WantsNextPage(GetPageResponse<TRow> Page, SearchNextPageWhen When) =>
		Page.Values is { } Values && (Page.More ?? When switch
		{
			Http.SearchNextPageWhen.NeverToSearch => false,
			Http.SearchNextPageWhen.PageSizeReached => Values.Length >= PageSizeOrDefault,
			_ => Values.Length > 0,
		});
}
