/*
 * Session credentials made of a session cookie and an XSRF token, plus a handler that sends them
 * and keeps the token current. Before each send, the handler adds the XSRF header and session
 * cookie if it holds a token. After the reply, it reads the XSRF cookie from Set-Cookie and stores
 * a copy of the token with the new value. That stored token is mutable state shared by every
 * request through the handler.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.DebuggerDisplays;
using System.Net.Http;
using System.Text.Extensions;

using static System.Net.Http.HttpRequestMessageBuilderExtensions;

namespace CYNOVIA.Clio.Http;

[DebuggerDisplay(Value = Default)]
public record SessionAccessToken : AccessToken
{
	public required string SessionId { get; init; }
	public required string XsrfToken { get; init; }

	/// <summary>
	/// The debugger shows only whether each value is present, never the values themselves.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.
		Data.AddExpression(SessionId.IsNotBlank(), "HasSessionId").
		Data.AddExpression(XsrfToken.IsNotBlank(), "HasXsrfToken")
	;

	public SessionAccessToken() { }
	[SetsRequiredMembers] protected SessionAccessToken(SessionAccessToken original) : base(original)
	{
		SessionId = original.SessionId;
		XsrfToken = original.XsrfToken;
	}
}

[DebuggerDisplay(Value = Default)]
public class SessionAccessTokenHandler : AccessTokenHandler
{
	public SessionAccessToken? AccessToken { get; private set; }
	public SessionAccessTokenHandler(SessionAccessToken? AccessToken) => this.AccessToken = AccessToken;

	public override IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> GetMessageSender(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Child) => Child.Transform(TransformAsync: MessageSenderAsync);
	async Task<HttpResponseMessage> MessageSenderAsync(IHttpRequestMessageBuilder Input, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Child, CancellationToken Token)
	{
		var v1 = Input;

		if (AccessToken is not null)
			v1 = v1
				.MessageHeaders(SessionAccessTokenNames.XsrfToken_Header, AccessToken.XsrfToken)
				.Cookie(SessionAccessTokenNames.SessionId_Cookie, AccessToken.SessionId, true)
			;

		var v2 = await Child.SendAsync(v1, Token).DefaultAwait();

		// An empty value means no new token was found, so the stored one is kept.
		var XsrfToken = "";

		try
		{
			var v3 = v2.Headers.
						SetCookieList().
						Where(x => x.Key.AsText().Equals([SessionAccessTokenNames.XsrfToken_Cookie])).
						Select(x => x.Value).
						WhereIsNotBlank().
						FirstOrDefault();

			// Cookie values arrive percent-escaped; for example, abc%3D is stored as abc=.
			if (v3.IsNotBlank())
				if (Uri.UnescapeDataString(v3) is { } v4)
					XsrfToken = v4;
		}
		catch (Exception e)
		{
			// Any failure while reading or unescaping the cookie is swallowed, so the reply is
			// still returned and the old token kept.
			e.Ignore();
		}

		// A null token is never replaced, so a handler created without one keeps sending requests
		// without session credentials.
		if (XsrfToken.IsNotBlank() && AccessToken is not null)
		{
			var v4 = AccessToken with
			{
				XsrfToken = XsrfToken
			};

			AccessToken = v4;
		}

		return v2;
	}
}

public static class SessionAccessTokenNames
{
	public static string SessionId_Cookie { get; } = "_session_id";
	public static string XsrfToken_Cookie { get; } = "XSRF-TOKEN";
	public static string XsrfToken_Header { get; } = "X-XSRF-TOKEN";
}
