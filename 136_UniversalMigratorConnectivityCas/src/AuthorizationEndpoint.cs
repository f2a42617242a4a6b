namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// Token requests, sent to the application's shard without an access token.
/// </summary>
public static class AuthorizationEndpoint
{
	/// <summary>
	/// The token path on the shard's API host. The parts in this repository do not give it, so it
	/// is left blank here.
	/// </summary>
	const string TokenFragment = "";

	/// <summary>
	/// Exchanges an authorization code; null without an application or a request.
	/// </summary>
	public static async Task<AuthorizationResponseJson?> GetAuthorizationResponseAsync(Application? Application, AuthorizationRequest? Request, CancellationToken Token = default)
	{
		AuthorizationResponseJson? Output = null;
		if (Application is not null && Request is not null)
		{
			Output = await GetTokenAsync(Application, Request, Token).DefaultAwait();
		}

		return Output;
	}

	/// <summary>
	/// Exchanges a refresh token; null without an application or a refresh token. An answer without
	/// a refresh token keeps the one given, so the token can be refreshed again.
	/// </summary>
	public static async Task<AuthorizationResponseJson?> GetRefreshTokenResponseAsync(Application? Application, string? RefreshToken, CancellationToken Token = default)
	{
		AuthorizationResponseJson? Output = null;
		if (Application is not null && RefreshToken.IsNotBlank())
		{
			var Request = new AuthorizationRequest
			{
				Application_Key = Application.Key,
				Application_Secret = Application.Secret,
				Grant_Type = "refresh_token",
				Refresh_Token = RefreshToken
			};

			Output = await GetTokenAsync(Application, Request, Token).DefaultAwait();
			if (Output is not null && Output.Refresh_Token.IsBlank())
			{
				Output = Output with { Refresh_Token = RefreshToken };
			}
		}

		return Output;
	}

	/// <summary>
	/// Posts the form and reads the answer only for a success status; any other status gives null.
	/// The time is taken before sending, so Expires_At errs early rather than late.
	/// </summary>
	static async Task<AuthorizationResponseJson?> GetTokenAsync(Application Application, AuthorizationRequest Request, CancellationToken Token)
	{
		var Now = DateTimeOffset.Now;
		var Message = HttpRequestMessageBuilders.Default
			.HttpPost()
			.Uri(Application.Shard.ApiHost.AbsoluteUri(TokenFragment))
			.AcceptJson()
			.FormContent(Request.ToFormContent());

		using var Response = await HttpRequestMessageSenders.SendUsingHttpClient().SendAsync(Message, Token).DefaultAwait();
		if (!Response.IsSuccessStatusCode)
			return null;
		var Json = await Response.Content.ReadAsStringAsync(Token).DefaultAwait();
		var Output = ApiClientSerializer.Instance.Deserialize<AuthorizationResponseJson>(Json);

		if (Output?.Expires_In is long ExpiresIn)
		{
			Output = Output with { Expires_At = Now.AddSeconds(ExpiresIn) };
		}

		return Output;
	}
}
