namespace System.Net.Http;

/// <summary>
/// The invokers a browser sign-in names when it keeps no browser profile of its own.
/// </summary>
public static class UrlInvokers
{
	/// <summary>
	/// Opens the pages in the user's browser, with the cookies and sign-ins it already holds.
	/// </summary>
	public static UrlInvoker Shared { get; } = new SystemBrowserUrlInvoker(IsPrivate: false);

	/// <summary>
	/// Opens the pages in a private window, which keeps nothing after it closes.
	/// </summary>
	public static UrlInvoker Private { get; } = new SystemBrowserUrlInvoker(IsPrivate: true);

	private sealed class SystemBrowserUrlInvoker(bool IsPrivate) : UrlInvoker
	{
		public bool IsPrivate { get; } = IsPrivate;
	}
}
