namespace Microsoft.Playwright;

/// <summary>
/// Sorts the browser's cookies for a sign-in check and hands them on to an HTTP client.
/// </summary>
public static class CookieExtensions
{
	/// <summary>
	/// The cookies by the host they belong to: ".host" (the host and its subdomains) and "host"
	/// fall together under "host", letters compared without case.
	/// </summary>
	public static IEnumerable<IGrouping<string, BrowserContextCookiesResult>> GroupByDomain(this IEnumerable<BrowserContextCookiesResult> This)
		=> This.GroupBy(x => x.Domain.TrimStart('.'), StringComparer.OrdinalIgnoreCase);

	/// <summary>
	/// The cookies by their domain text as the browser gives it (".host" and "host" stay apart),
	/// in the order the domains first occur.
	/// </summary>
	public static IEnumerable<KeyValuePair<string, IReadOnlyList<BrowserContextCookiesResult>>> GroupByDomainExact(this IEnumerable<BrowserContextCookiesResult> This)
		=> This
			.GroupBy(x => x.Domain)
			.Select(x => KeyValuePair.Create(x.Key, (IReadOnlyList<BrowserContextCookiesResult>)x.ToList()));

	/// <summary>
	/// The browser cookie as an HTTP cookie (not Playwright's own Cookie); a session cookie (no
	/// expiry) keeps none.
	/// </summary>
	public static System.Net.Cookie ToHttpCookie(this BrowserContextCookiesResult This)
	{
		var Result = new System.Net.Cookie(This.Name, This.Value, This.Path, This.Domain)
		{
			Secure = This.Secure,
			HttpOnly = This.HttpOnly,
		};

		// The browser gives the expiry in seconds since 1970, and -1 for a session cookie.
		if (This.Expires > 0)
			Result.Expires = DateTimeOffset.FromUnixTimeMilliseconds((long)(This.Expires * 1000)).UtcDateTime;

		return Result;
	}

	public static List<System.Net.Cookie> ToHttpCookies(this IEnumerable<BrowserContextCookiesResult> This)
		=> This.Select(x => x.ToHttpCookie()).ToList();
}
