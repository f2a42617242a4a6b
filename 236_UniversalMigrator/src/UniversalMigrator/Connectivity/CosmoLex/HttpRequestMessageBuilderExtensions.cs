/*
 * Adds a Range header of the form bookmark=0-{Min};{Max} to request builders, with a default
 * window of 1 to 100000.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.CosmoLex;

public static class HttpRequestMessageBuilderExtensions
{
    public static IHttpRequestMessageBuilder Range(this IHttpRequestMessageBuilder
        This,
        bool? Enabled = default)
    {
        return This.Range(Min: 1L,
            Max: 100000L,
            Enabled);
    }

    public static IHttpRequestMessageBuilder Range(this IHttpRequestMessageBuilder
        This, long Min, long Max,
        bool? Enabled = default)
    {
        // With the defaults the header value is "bookmark=0-1;100000"; Enabled is passed through
        // unchanged.
        return This.MessageHeaders("Range", $"bookmark=0-{Min};{Max}",
            Enabled);
    }
}
