/*
 * Holds the JSON:API media type, used for Accept by ApiClient and for Content-Type by the
 * extension.
 */
using System.Net.Http;
using Microsoft.Extensions.Primitives;
using System.Net.Http.Headers;

namespace CYNOVIA.FenviRex;

public static class FenviRexHeaders
{
	public const string CustomJsonContentType = "application/vnd.api+json";
	public static IHttpRequestMessageBuilder FenviRexJsonHeader(this IHttpRequestMessageBuilder This, bool? Enabled = default)
	{
		return This.ContentType(CustomJsonContentType);
	}
}
