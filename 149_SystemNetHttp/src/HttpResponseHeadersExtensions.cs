using System.Net.Http.Headers;
using Microsoft.Net.Http.Headers;


// ReSharper disable once CheckNamespace
namespace System.Net.Http;


/// <summary>
/// Extensions for <see cref="HttpResponseHeaders"/>.
/// </summary>
public static class HttpResponseHeadersExtensions
{
	/// <summary>
	/// Tries to read a list of <see cref="SetCookieHeaderValue"/> values from <see cref="HttpResponseHeaderNames.SetCookie"/>.
	/// </summary>
	/// <remarks>
	/// Must use Microsoft Http Headers to properly parse and preserve date, domain, path.
	/// </remarks>
	/// <param name="This">Headers.</param>
	/// <returns>Cookies.</returns>
	public static List<SetCookieHeaderValue> SetCookie(this HttpResponseHeaders This)
	{
		// Returns an empty list, never null, when the header is missing or does not parse.
		var o = new List<SetCookieHeaderValue>();

		// TryParseList must succeed for every value; if any one is malformed, no cookies are
		// returned.
		if (This.TryGetValues(HttpResponseHeaderNames.SetCookie, out var SetCookieHeaders) &&
			SetCookieHeaderValue.TryParseList(SetCookieHeaders.ToList(), out var Temp))
		{
			o.AddRange(Temp);
		}


		return o;
	}


	/// <summary>
	/// Key-value based headers. Useful if you know they are in order, and you want each by index.
	/// </summary>
	/// <remarks>
	/// Must use Microsoft Http Headers to properly parse and preserve date, domain, path.
	/// </remarks>
	/// <param name="This">Headers to read.</param>
	/// <returns>Cookie list.</returns>
	public static List<KeyValuePair<string, string>> SetCookieList(this HttpResponseHeaders This)
	{
		var o = new List<KeyValuePair<string, string>>();

		foreach (var temp in This.SetCookie())
		{
			// Skips cookies with a null name or value, so the list can be shorter than the number
			// of parsed cookies.
			switch (temp.Name.Value)
			{
				case { } Name:
					switch (temp.Value.Value)
					{
						case { } Value:
							o.Add(new KeyValuePair<string, string>(Name, Value));
							break;
					}

					break;
			}
		}

		return o;
	}

	/// <summary>
	/// Dictionary based headers. Useful if you don't care about order, but want easy read.
	/// </summary>
	/// <remarks>
	/// Must use Microsoft Http Headers to properly parse and preserve date, domain, path.
	/// </remarks>
	/// <param name="This">Headers to read.</param>
	/// <returns>Cookie list.</returns>
	public static Dictionary<string, string> SetCookieDictionary(this HttpResponseHeaders This)
	{
		// Names are compared ignoring case, so cookies whose names differ only in case share one
		// entry.
		var o = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

		foreach (var (Name, Value) in This.SetCookieList())
		{
			// With duplicate names the last cookie in header order wins.
			o[Name] = Value;
		}

		return o;
	}


	/// <summary>
	/// Tries to read a single header value.
	/// </summary>
	/// <param name="Input">Headers.</param>
	/// <param name="HeaderName">Header to look for.</param>
	public static string? TryGetValue(this HttpResponseHeaders Input, string HeaderName)
	{
		string? o = null;

		// A blank name returns null without querying, so the headers collection is never asked for
		// a blank name.
		if (HeaderName.IsNotBlank() &&
			Input.TryGetValues(HeaderName, out var Value))
		{
			// Only the first value of a repeated header is returned.
			o = Value.FirstOrDefault();
		}

		return o;
	}
}
