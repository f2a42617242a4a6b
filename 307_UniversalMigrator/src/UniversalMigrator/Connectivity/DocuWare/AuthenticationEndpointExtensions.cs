/*
 * Builds the OAuth form values for refresh-token and authorization-code grants, adds the
 * application's client credentials and redirect URI, and posts them through AuthorizeAsync. Each
 * method returns null without any request when the endpoint or application is null or the token or
 * code is blank.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public static class AuthenticationEndpointExtensions
{
	#region Authorization

	static List<(String Key, String Secret)> CreateValues(params IEnumerable<(String Key, String Secret)> Values)
		=> [.. Values];

	/// <summary>
	/// Call this once per value list. Repeated keys would make the dictionary conversion in
	/// AuthorizeAsync throw.
	/// </summary>
	static void SetApplication(List<(String Key, String Secret)> This, ApiClientApplication Application)
	{
		if (Application is not null)
			This.Add(
				(Json.Properties.client_id(), Application.Key),
				(Json.Properties.client_secret(), Application.Secret),
				(Json.Properties.redirect_uri(), Application.RedirectUri)
			);
	}

	public static async Task<AuthResponseJson> AuthorizeRefreshTokenAsync(this AuthenticationEndpoint This, ApiClientApplication Application, String RefreshToken, CancellationToken Token = new())
	{
		AuthResponseJson ret = null;

		if (This is not null && Application is not null && RefreshToken.IsNotBlank())
		{
			var values = CreateValues([
				(Json.Properties.grant_type(), Json.Values.refresh_token()),
				(Json.Values.refresh_token(), RefreshToken),
			]);

			SetApplication(values, Application);

			ret = await This.AuthorizeAsync(Application, values, Token);
		}

		return ret;
	}

	public static async Task<AuthResponseJson> AuthorizeCodeAsync(this AuthenticationEndpoint This, ApiClientApplication Application, String Code, CancellationToken Token = new())
	{
		AuthResponseJson ret = null;

		if (This is not null && Application is not null && Code.IsNotBlank())
		{
			var values = CreateValues([
				(Json.Properties.grant_type(), Json.Values.authorization_code()),
				(Json.Properties.code(), Code),
			]);

			SetApplication(values, Application);

			ret = await This.AuthorizeAsync(Application, values, Token);
		}

		return ret;
	}

	#endregion
}
