/*
 * Adds cookies to a CookieContainer through a generic Add overload, supplying Adder, which adds
 * each cookie in turn and returns the container.
 */
namespace System.Net.Http;

public static class CookieContainerExtensions
{
    public static void Add(this CookieContainer This, params IEnumerable<Cookie> Values)
        => This.Add<CookieContainer, Cookie>([Values], Adder);

    private static CookieContainer Adder(CookieContainer This, IEnumerable<Cookie> Values)
    {
        foreach (var X in Values)
            This.Add(X);

        return This;
    }
}
