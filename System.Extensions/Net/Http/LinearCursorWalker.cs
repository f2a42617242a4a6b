using System.Runtime.CompilerServices;

namespace System.Net.Http;

/// <summary>
/// Walks pages one after another, each asked for with the cursor the previous page gave (none for
/// the first). The walk ends at a page without a next cursor, a missing page or one whose More is
/// false, and, when <see cref="QueryWalker{TRow}.SearchNextPageWhen"/> is given, as it says.
/// </summary>
public record LinearCursorWalker<TRow> : QueryWalker<TRow>
{
	public Func<GetCursorRequest<string>, Task<GetCursorResponse<string, TRow>>> GetPageAsync { get; set; } = null!;

	public override async IAsyncEnumerable<TRow> AsItems([EnumeratorCancellation] CancellationToken Token = default)
	{
		await foreach (var Page in AsPagesAsync(Token).ConfigureAwait(false))
		{
			foreach (var Item in Page)
			{
				yield return Item;
			}
		}
	}

	/// <summary>
	/// The walk a page at a time: the items of each page that were not yielded before.
	/// </summary>
	public async IAsyncEnumerable<ImmutableArray<TRow>> AsPagesAsync([EnumeratorCancellation] CancellationToken Token = default)
	{
		var Ids = new HashSet<object>();
		string? Cursor = null;

		for (var Index = 0; ; Index++)
		{
			var Response = await GetPageAsync(new() { Page = Cursor!, PageIndex = Index, PageSize = PageSizeOrDefault, Token = Token }).ConfigureAwait(false);

			yield return [.. NewItems(Response, Ids)];

			if (Response.Next.IsBlank() || Response.Values is null || Response.More is false
				|| SearchNextPageWhen is { } When && !WantsNextPage(Response, When))
			{
				break;
			}

			Cursor = Response.Next;
		}
	}
}

/// <summary>
/// A <see cref="LinearCursorWalker{TRow}"/> whose items have an id of type TKey.
/// </summary>
public record LinearCursorWalker<TKey, TRow> : LinearCursorWalker<TRow>
{
	private Func<TRow, TKey>? KeyOf;

	public new Func<TRow, TKey>? GetId
	{
		get => KeyOf;
		set
		{
			KeyOf = value;
			base.GetId = value is null ? null : x => value(x);
		}
	}
}
