/*
 * Exchanges an authorization code for a ready ApiClient. The code, app credentials and redirect
 * URI are posted as form fields to the shard's token URL, the JSON reply is deserialized, and its
 * access token goes to ApiClient.FromAccessTokenAsync, which checks the token with a live call. A
 * null from either step flows out as a null client.
 */
namespace UniversalMigrator.Connectivity.HubSpot;

public static class AuthorizationEndpoint
{
	/// <summary>
	/// Uses the first registered redirect URI; with none, FirstOrDefault gives null, and the blank
	/// check in GetAuthorizationResponseAsync then yields a null client.
	/// </summary>
	public static Task<ApiClient> GetApiClientAsync(Application App, String Code)
		=> GetApiClientAsync(App, Code, App.RedirectUris.FirstOrDefault());

	public static async Task<ApiClient> GetApiClientAsync(
		Application App,
		String Code,
		String RedirectUri)
	{
		ApiClient ret = null;
		AuthorizationResponseJson response = await GetAuthorizationResponseAsync(App, Code, RedirectUri).DefaultAwait();

		if ((response is not null) && response.Access_Token is String token && token.IsNotBlank())
			ret = await ApiClient.FromAccessTokenAsync(App.Shard, response.Access_Token).DefaultAwait();

		return ret;
	}

	public static async Task<AuthorizationResponseJson> GetAuthorizationResponseAsync(
		Application App,
		String Code,
		String RedirectUri)
	{
		AuthorizationResponseJson ret = null;

		// With a blank code or redirect URI, no request is sent and null is returned.
		if (Code.IsNotBlank()
			&& RedirectUri.IsNotBlank())
		{
			AuthorizationRequest request = new AuthorizationRequest
			{
				Application_Key = App.Key,
				Application_Secret = App.Secret,
				Application_RedirectUri = RedirectUri,
				Grant_Type = "authorization_code",
				Code = Code
			};

			IDictionary<String, String> fields = request.ToDictionary();

			// The HttpClient is disposed once the reply has been read into a string.
			using (HttpClient Client = HttpClientFactory.Create())
			{
				IHttpRequestMessageBuilder message = HttpRequestMessageBuilders.Default
					.HttpPost()
					.Uri("https://" + App.Shard.HostName + "/oauth/v1/token")
					.FormContent(fields);

				// The body is deserialized whatever the status; GetApiClientAsync relies on a
				// non-blank Access_Token to tell success.
				HttpResponseMessage response = await Client.SendAsync(message).DefaultAwait();
				String SerializedContent = await response.Content.ReadAsStringAsync().DefaultAwait();
				ret = ConfiguredJsonSerializers.Default.Deserialize<AuthorizationResponseJson>(SerializedContent);
			}
		}

		return ret;
	}
}
