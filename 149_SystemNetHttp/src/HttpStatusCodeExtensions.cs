// ReSharper disable once CheckNamespace


namespace System.Net.Http;


/// <summary>
/// Extensions for <see cref="HttpStatusCode"/> to add logical checks for various status codes.
/// </summary>
public static class HttpStatusCodeExtensions
{
	/// <summary>
	/// Check for 200-299 status code.
	/// </summary>
	/// <param name="This">Code to check.</param>
	public static bool IsSuccess(this HttpStatusCode This) =>
		((HttpStatusCode?)This)
			.IsSuccess();

	/// <summary>
	/// Check for 200-299 status code.
	/// </summary>
	/// <param name="This">Code to check.</param>
	public static bool IsSuccess(this HttpStatusCode? This)
	{
		var o = false;

		if (This is { } Code)
		{
			// 299 is cast because HttpStatusCode has no named member for it; the range covers the
			// whole 2xx class. A null code is never a success.
			o = Code is >= HttpStatusCode.OK and <= (HttpStatusCode)299;
		}

		return o;
	}

	/// <summary>
	/// Check for 3xx redirect status code.
	/// </summary>
	/// <param name="This">Code to check.</param>
	public static bool IsRedirect(this HttpStatusCode This) =>
		((HttpStatusCode?)This)
			.IsRedirect();

	/// <summary>
	/// Check for 3xx redirect status code.
	/// </summary>
	/// <param name="This">Code to check.</param>
	public static bool IsRedirect(this HttpStatusCode? This) =>
		This is HttpStatusCode.Moved or
			HttpStatusCode.Found or
			HttpStatusCode.RedirectMethod or
			HttpStatusCode.RedirectKeepVerb or
			HttpStatusCode.PermanentRedirect;

	/// <summary>
	/// Check for 307 and 308 status codes.
	/// </summary>
	/// <param name="This">Code to check.</param>
	public static bool IsContentRedirect(this HttpStatusCode This) =>
		((HttpStatusCode?)This)
			.IsContentRedirect();

	/// <summary>
	/// Check for 307 and 308 status codes.
	/// </summary>
	/// <param name="This">Code to check.</param>
	public static bool IsContentRedirect(this HttpStatusCode? This) =>
		This is HttpStatusCode.RedirectKeepVerb or
			HttpStatusCode.PermanentRedirect;
}
