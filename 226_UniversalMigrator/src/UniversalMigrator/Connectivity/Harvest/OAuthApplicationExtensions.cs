/*
 * Exchanges an OAuth authorization code for tokens by posting a form to the shard's token host,
 * and returns null unless the response carries a non-blank access token.
 */
using System.Net.Http;


namespace UniversalMigrator.Connectivity.Harvest;

public static class OAuthApplicationExtensions {
	extension (Application This) {
		public async Task<OAuthGrantResponse?> OAuth_Step3Async(
			string OAuthCode,
			string App_Key, string App_Secret,
			string RedirectUri
		) {
			OAuthGrantResponse? ret = null;
			
			// A blank code skips the request entirely and yields null.
			if(OAuthCode.IsNotBlank()) {
				var u = $"https://{This.Shard.TokenHostName}/api/v2/oauth2/token";
				// A plain sender, without the retry layers that ApiClient adds.
				var client = HttpRequestMessageSenders.SendUsingHttpClient();
				var req = new HttpRequestMessageBuilder()
					.HttpPost()
					.Uri(u)
					.FormContent(new Dictionary<string, string?> {
						["grant_type"] = "authorization_code",
						["code"] = OAuthCode,
						["client_id"] = App_Key,
						["client_secret"] = App_Secret,
						["redirect_uri"] = RedirectUri,
					});
				var r = await client.SendAsync(req);
				var j = await r.Content.ReadAsJsonAsync<OAuthGrantResponse>(ConfiguredJsonSerializers.Default);
				if(j is not null && j.Access_Token.IsNotBlank()) {
					ret = j;
				}
			}
			return ret;
		}
	}
}
