namespace System.Net.Http;

/// <summary>
/// Opens the pages of a browser sign-in for the user: the browser authorization of a migration
/// names the invoker to use, e.g. a private or a shared browser.
/// </summary>
public abstract class UrlInvoker
{
	/// <summary>
	/// Opens <paramref name="Uri"/> for the user; the browser stays open until the user closes it.
	/// </summary>
	public abstract Task InvokeAsync(string Uri);
}
