/*
 * Builds an OAuth token from an authorization response; returns null when the access token is
 * missing or blank, and a missing expiry becomes MaxValue.
 */
namespace UniversalMigrator.Connectivity.Cal;

public static class ApiClientTokens
{
	public static OAuthApiClientToken? Create(AuthResponseJson? Input)
	{
		OAuthApiClientToken? Ret = null;
		if (Input?.Access_Token?.IsNotBlank() is true)
			Ret = new OAuthApiClientToken
			{
				AccessToken = Input.Access_Token,
				RefreshToken = Input.Refresh_Token,
				Expires_At = Input.Expires_At ?? DateTimeOffset.MaxValue
			};
		return Ret;
	}
}
