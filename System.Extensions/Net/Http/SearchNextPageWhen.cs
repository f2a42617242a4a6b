namespace System.Net.Http;

/// <summary>
/// When a page walker asks for the page after the current one (a page that reports
/// <see cref="GetPageResponse{T}.More"/> decides by that instead).
/// </summary>
public enum SearchNextPageWhen
{
	/// <summary>The current page holds items.</summary>
	CurrentPageDataIsNonEmpty,

	/// <summary>The current page is full (as many items as the page size).</summary>
	PageSizeReached,

	/// <summary>Any page of the batch fetched together holds items.</summary>
	Any,

	/// <summary>Never: only the first page is fetched.</summary>
	NeverToSearch,
}
