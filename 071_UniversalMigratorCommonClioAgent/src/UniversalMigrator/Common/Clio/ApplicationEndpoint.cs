using CYNOVIA.Clio.Authentication.OAuth;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Serialization;
using Framework.Authentication.Proxy.Local;

namespace UniversalMigrator.Common.Clio;

/// <summary>
/// The OAuth side of the registered applications: where the service sends the browser back to,
/// and the exchange of the returned code for tokens.
/// </summary>
public static class ApplicationEndpoint
{
	/// <summary>
	/// The redirect address registered for the applications: the sign-in queue's host on this
	/// machine.
	/// </summary>
	public static string Local_Host => LocalHost.Uri;

	/// <summary>
	/// Exchanges an authorization code at the application's shard; the reply carries either the
	/// tokens or the error. The redirect address is the one the sign-in was started with, the
	/// application's first.
	/// </summary>
	public static async Task<OAuthResponseJson?> GetTokenAsync(Application Application, string Code)
	{
		Dictionary<string, string> Parameters = new()
		{
			["grant_type"] = "authorization_code",
			["code"] = Code,
			["client_id"] = Application.Key ?? "",
			["client_secret"] = Application.Secret ?? "",
			["redirect_uri"] = Application.RedirectUris.FirstOrDefault() ?? "",
		};

		var Message = HttpRequestMessageBuilders.Default
			.HttpPost()
			.Uri(Application.Shard?.OAuthTokenUri ?? "")
			.FormContent(Parameters);

		using var Response = await HttpRequestMessageSenders.SendUsingHttpClient().SendAsync(Message).DefaultAwait();

		return await Response.ReadAsJsonAsync<OAuthResponseJson>(ConfiguredJsonSerializers.Http).DefaultAwait();
	}
}
