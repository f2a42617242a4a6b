/*
 * Provides a shared request builder and helpers that put authorization, cookie and user-agent
 * headers on an HttpRequestMessage. The builder is created once in the static constructor, and in
 * debug builds it is swapped for a version with diagnostic headers. The authorization helpers join
 * a scheme and a value into one header and add it only when IsNotBlank holds for each input. The
 * cookie helper merges name/value pairs into a single Cookie header.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Threading;

namespace System.Net.Http;

public static class HttpRequestMessageBuilders
{
    public static IHttpRequestMessageBuilder Default { get; }

    static HttpRequestMessageBuilders()
    {
        Default = new HttpRequestMessageBuilder();

        if (System.Diagnostics.Build.IsDebug)
        {
            // Default is reassigned to the result, so the diagnostic builder replaces the plain
            // one.
            Default = Default.SetBuliderDiagnosticHeaders();
        }
    }
}

public static class HttpRequestMessageExtensions
{
    public static void AddAuthorizationHeader(this HttpRequestMessage This, string Value)
    {
        if (Value.IsNotBlank())
        {
            This.Headers.Add("Authorization", Value);
        }
    }
    public static void AddAuthorizationHeader(this HttpRequestMessage This, string Kind, string Value)
    {
        if (Kind.IsNotBlank() && Value.IsNotBlank())
        {
            // Kind "Bearer" and Value "abc" give "Bearer abc", which the single-argument overload
            // checks again before adding it.
            This.AddAuthorizationHeader(Kind + " " + Value);
        }
    }
    public static void AddAuthorizationBearer(this HttpRequestMessage This, string Value) => This.AddAuthorizationHeader("Bearer", Value);
    public static void AddAuthorizationOauth(this HttpRequestMessage This, string Value) => This.AddAuthorizationHeader("OAuth", Value);
    public static void AddAuthorizationBasic(this HttpRequestMessage This, string Value) => This.AddAuthorizationHeader("Basic", Value);
    public static void AddAuthorizationJwt(this HttpRequestMessage This, string Value) => This.AddAuthorizationHeader("Jwt", Value);

    public static void AddCookie(this HttpRequestMessage This, System.Collections.Generic.IEnumerable<(string Name, string Value)>? Values, bool Encode = true)
        => This.AddCookie(Values?.ToKeyValuePairs(), Encode);
    public static void AddCookie(this HttpRequestMessage This, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>? Values, bool Encode = true)
    {
        if (Values is null) return;

        // With Encode set, HttpUtility.UrlEncode encodes each key and value, so ("a b","1")
        // becomes "a+b=1". The pairs are then joined as "a=1; b=2".
        var RawValue = Values.Select(x => (x, Key: !Encode ? x.Key : System.Web.HttpUtility.UrlEncode(x.Key))).Select(v => (v, Value: !Encode ? v.x.Value : System.Web.HttpUtility.UrlEncode(v.x.Value))).Select(v => (v, StrValue: v.v.Key + "=" + v.Value)).Select(v => v.StrValue).ToList().Join("; ");

        // TryAddWithoutValidation skips header-format checks, and its bool result is ignored.
        This.Headers.TryAddWithoutValidation(HttpRequestHeaderNames.Cookie, RawValue);
    }

    public static void UserAgent(this HttpRequestMessage This, string Value)
    {
        var cookies = (new[] { (HttpRequestHeaderNames.UserAgent, Value) }).ToKeyValuePairs();
        This.Headers.Set(cookies);
    }
}

public abstract class HttpRequestMessageSender<TInput, TOutput> : DisplayClass, IHttpRequestMessageSender<TInput, TOutput>
{
    /// <summary>
    /// Subclasses decide how a TInput is sent and how the TOutput is produced.
    /// </summary>
    public abstract Task<TOutput> SendAsync(TInput Message, CancellationToken Token);
}
