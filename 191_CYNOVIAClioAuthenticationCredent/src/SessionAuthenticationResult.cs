/*
 * Session credentials for one shard. As a request builder, they add the session cookie and XSRF
 * header to each outgoing message they modify.
 */
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using System.Net.Http.Json;

namespace CYNOVIA.Clio.Authentication.Credentials;

public record SessionAuthenticationResult : DisplayRecord, IHasShard, IHttpRequestMessageBuilder
{
    public Shard  Shard     { get; init; } = Shards.None;
    public string Session   { get; init; } = "";
    public string XsrfToken { get; init; } = "";

    /// <summary>
    /// The debugger display adds the session ID to the base data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                             .Data
                                                                                             .Add(Session);
    public Task ModifyAsync(HttpRequestMessage Message, CancellationToken Token)
    {
        // Blank values add no header, so a default instance leaves the message unchanged.
        if (Session.IsNotBlank())
        {
            // Session "abc" becomes "Cookie: _session_id=abc".
            Message.Headers.Add(HttpRequestHeaderNames.Cookie, $"_session_id={Session}");
        }

        if (XsrfToken.IsNotBlank())
        {
            Message.Headers.Add(SessionAccessTokenNames.XsrfToken_Header, XsrfToken);
        }

        return Task.CompletedTask;
    }
}
