namespace System.Net.Http;

/// <summary>
/// What a page walker asks for: the page (a page number, or a cursor), its position in the walk
/// (0 for the first page fetched) and size.
/// </summary>
public record GetPageRequest<TPage>
{
	public required TPage Page { get; init; }

	public required int PageIndex { get; init; }

	public required int PageSize { get; init; }

	public CancellationToken Token { get; init; }
}

/// <summary>
/// A page asked for by cursor: <see cref="GetPageRequest{TPage}.Page"/> is the cursor the previous
/// page gave, null for the first page.
/// </summary>
public record GetCursorRequest<TCursor> : GetPageRequest<TCursor>;
