/*
 * Turns a token response into an OAuth token. A null response or a blank access token gives null,
 * and a missing expiry becomes DateTimeOffset.MaxValue.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public static class ApiClientTokens
{
	public static OAuthApiClientToken Create(AuthResponseJson Input)
	{
		OAuthApiClientToken ret = null;
		var authToken = Input?.Access_Token;

		if (authToken?.IsNotBlank() is true)
		{
			ret = new OAuthApiClientToken {
				AuthToken = authToken,
				RefreshToken = Input.Refresh_Token,
				Expires_At = Input.Expires_At ?? DateTimeOffset.MaxValue,
			};
		}

		return ret;
	}
}
