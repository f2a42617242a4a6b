/*
 * Finishes the OAuth authorization-code flow. It posts the code, client credentials and redirect
 * URI as a form to the shard's token host and reads the reply as an OAuthGrantResponse. A blank
 * code skips the request, and a reply without an access token gives null. A plain sender is used,
 * with no retry or bearer header, since no token exists yet.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;

namespace UniversalMigrator.Connectivity.Keap;

public record OAuthGrantResponse : DisplayRecord
{
	public string Scope { get; init; } = "";
	/// <summary>
	/// Lifetime of the access token in seconds, as OAuth 2.0 defines expires_in.
	/// </summary>
	public long Expires_In { get; init; }
	public string Token_Type { get; init; } = "";
	public string Access_Token { get; init; } = "";
	public string Refresh_Token { get; init; } = "";

	/// <summary>
	/// Only the scope is shown while debugging, which keeps the tokens out of view.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Scope);
	}
}

public static class OAuthApplicationExtensions
{
	/// <summary>
	/// Only This.Shard is read; the key, secret and redirect URI come from the arguments, and the
	/// redirect URI must match the one used in the authorize URL.
	/// </summary>
	public static async Task<OAuthGrantResponse?> OAuth_Step3Async(
		this Application This,
		string OAuthCode,
		string App_Key,
		string App_Secret,
		string RedirectUri
	)
	{
		OAuthGrantResponse? ret = null;
		if (OAuthCode.IsNotBlank())
		{
			string ApiUrl = $"https://{This.Shard.TokenHostName}/oauth/connect/token";
			IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender = HttpRequestMessageSenders.SendUsingHttpClient();
			IHttpRequestMessageBuilder Builder = new HttpRequestMessageBuilder()
				.HttpPost()
				.Uri(ApiUrl)
				.FormContent(new Dictionary<string, string>()
				{
					["grant_type"] = "authorization_code",
					["code"] = OAuthCode,
					["client_id"] = App_Key,
					["client_secret"] = App_Secret,
					["redirect_uri"] = RedirectUri,
				});

			HttpResponseMessage response = await Sender.SendAsync(Builder);

			// An unreadable reply, or an Access_Token that is blank, leaves ret null, so an error
			// body is never returned as a grant.
			if (await response.Content.ReadAsJsonAsync<OAuthGrantResponse>(ConfiguredJsonSerializers.Default) is { } temp
				&& temp.Access_Token.IsNotBlank())
			{
				ret = temp;
			}
		}

		return ret;
	}
}
