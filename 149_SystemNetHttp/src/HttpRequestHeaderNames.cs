/*
 * Holds standard HTTP request header names as strings; the Referrer property holds the header's
 * standard spelling, Referer.
 */
namespace System.Net.Http;

public static class HttpRequestHeaderNames
{
    public static string Accept { get; } = "Accept";

    public static string Cookie { get; } = "Cookie";

    public static string ContentType { get; } = "Content-Type";

    public static string Origin { get; } = "Origin";

    public static string Referrer { get; } = "Referer"; // Ignore spelling

    public static string UserAgent { get; } = "User-Agent";
}
