/*
 * Returns a cookie's URL-decoded value, or null when the cookie is null or its value is null or
 * blank.
 */
namespace System.Net.Http;

using ClutchUrlDecoder = System.Web.HttpUtility;

public static class CookieExtensions
{
    public static string? GetDecodedValue(this Cookie This)
    {
        var Output = default(string);

        if (This != null)
            if (This is { Value: { } X } && X.IsNotBlank())
                Output = ClutchUrlDecoder.UrlDecode(X);

        return Output;
    }
}
