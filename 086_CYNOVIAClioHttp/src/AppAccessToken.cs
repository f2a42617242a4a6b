/*
 * A fixed app access token, and a handler that sends it as bearer authorization. The handler wraps
 * a child sender, so each send passes through MessageSenderAsync. That method adds the header and
 * then forwards the request to the child with the same cancellation token.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.DebuggerDisplays;
using System.Net.Http;

namespace CYNOVIA.Clio.Http;

[DebuggerDisplay(Value = Default)]
public record AppAccessToken : AccessToken
{
	public required string AccessToken { get; init; }

	public AppAccessToken() { }
	/// <summary>
	/// Copy constructor used by with-expressions; SetsRequiredMembers is needed because the
	/// required AccessToken is copied from original, not set by an initializer.
	/// </summary>
	[SetsRequiredMembers] protected AppAccessToken(AppAccessToken original) : base(original) => AccessToken = original.AccessToken;
}

[DebuggerDisplay(Value = Default)]
public class AppAccessTokenHandler: AccessTokenHandler
{
	public AppAccessToken AccessToken { get; }
	public AppAccessTokenHandler(AppAccessToken AccessToken) => this.AccessToken = AccessToken;

	public override IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> GetMessageSender(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Child) => Child.Transform(TransformAsync: MessageSenderAsync);
	async Task<HttpResponseMessage> MessageSenderAsync(IHttpRequestMessageBuilder Input, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Child, CancellationToken Token)
	{
		var v = Input.BearerAuthorization(AccessToken.AccessToken);
		return await Child.SendAsync(v, Token).DefaultAwait();
	}
}
