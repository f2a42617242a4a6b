/*
 * Exposes the Set-Cookie response header name, taken from HeaderNames.SetCookie.
 */
using Microsoft.Net.Http.Headers;

namespace System.Net.Http;

public static class HttpResponseHeaderNames
{
    public static string SetCookie { get; } = HeaderNames.SetCookie;
}
