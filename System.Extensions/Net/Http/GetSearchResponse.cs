namespace System.Net.Http;

/// <summary>
/// A page of search results, as a <see cref="ConcurrentSearchWalker{TRow, TTerm}"/> fetches it.
/// </summary>
public record GetSearchResponse<T> : GetPageResponse<T>;
