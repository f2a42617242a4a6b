/*
 * Trades an authorization code or a refresh token for tokens by posting a form to the shard's API.
 * Each public entry point checks its inputs and builds an AuthorizationRequest from the
 * application's key and secret. It then passes that request to AuthorizeAsync, which sends it
 * through the caller's sender, parses a successful reply and adds an absolute expiry time. A null
 * application, blank input or a non-success status gives null.
 */
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;

using a = Arguments;

namespace UniversalMigrator.Connectivity.Cal;

/// <summary>
/// https://www.clio.com/developers/api-reference/api-authentication/#authentication
/// https://app.clio.com/nc/#/settings/developer_applications/docs?r=authentication
/// </summary>
public static class AuthorizationEndpoint
{
	/// <summary>
	/// https://app.clio.com/nc/#/settings/developer_applications/docs?r=authentication
	/// </summary>
	public static async Task<AuthResponseJson?> GetAuthorizationResponseAsync(
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		Application? App,
		string Code,
		string RedirectUri,
		CancellationToken Token = default)
	{
		AuthResponseJson? result = null;

		// A null app, or a blank code or redirect address, skips the request and returns null; the
		// RedirectUri argument is sent, not App.RedirectUri.
		if (App is not null && Code.IsNotBlank() && RedirectUri.IsNotBlank())
		{
			var request = new AuthorizationRequest
			{
				Application_Key = App.Key,
				Application_Secret = App.Secret,
				Application_RedirectUri = RedirectUri,
				Grant_Type = a.ry,
				Code = Code
			};
			result = await AuthorizeAsync(Sender, App.Shard, request, Token).DefaultAwait();
		}
		return result;
	}

	/// <summary>
	/// https://app.clio.com/nc/#/settings/developer_applications/docs?r=authentication
	/// </summary>
	public static async Task<AuthResponseJson?> AuthorizeRefreshTokenAsync(
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		Application? App,
		string RefreshToken,
		CancellationToken Token = default)
	{
		AuthResponseJson? result = null;

		// No redirect address is set on this request, so ToDictionary leaves that field out of the
		// posted form.
		if (App is not null && RefreshToken.IsNotBlank())
		{
			var request = new AuthorizationRequest
			{
				Application_Key = App.Key,
				Application_Secret = App.Secret,
				Grant_Type = a.lg,
				Refresh_Token = RefreshToken
			};

			result = await AuthorizeAsync(Sender, App.Shard, request, Token).DefaultAwait();
		}
		return result;
	}

	/// <summary>
	/// https://www.clio.com/developers/api-reference/api-authentication/#authentication
	/// </summary>
	public static async Task<AuthResponseJson?> AuthorizeAsync(
		IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender,
		Shard Shard,
		AuthorizationRequest Request,
		CancellationToken Token = default)
	{
		AuthResponseJson? result = null;

		if (Shard is not null && Request is not null)
		{
			var body = Request.ToDictionary();
			// The time is taken before sending, so the expiry errs early by the round trip; for
			// example, Expires_In 3600 gives this moment plus one hour.
			var date = DateTimeOffset.Now;

			// https://app.clio.com/nc/#/settings/developer_applications/docs
			var endpoint = a.rx;
			var uri = Shard.Api.AbsoluteUri(endpoint);

			// https://www.clio.com/developers/api-reference/api-authentication/#authentication
			var request_build = HttpRequestMessageBuilders.Default.HttpPost().Uri(uri).FormContent(body);

			// The response body is parsed only for a success status code; an error status gives
			// null.
			var response = await Sender.SendAsync(request_build, Token).DefaultAwait();
			// On an error status the body is never read.
			if (!response.IsSuccessStatusCode)
				return null;
			var content = await response.Content.ReadAsStringAsync(Token).DefaultAwait();

			result = StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<AuthResponseJson>(content);
			// The record is immutable, so `with` makes a copy carrying Expires_At. A missing
			// Expires_In leaves Expires_At as it was deserialized.
			if (result is not null)
			{
				// https://www.rfc-editor.org/rfc/rfc6749.html#section-5.1
				if (result.Expires_In is long seconds)
					result = result with { Expires_At = date.AddSeconds(seconds) };
			}
		}
		return result;
	}
}
