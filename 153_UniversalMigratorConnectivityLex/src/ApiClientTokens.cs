/*
 * Turns an authentication response into an OAuth token, or returns null when the response is null
 * or its IdToken is blank.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

public static class ApiClientTokens
{
    public static OAuthApiClientToken? Create(AuthResponseJson? Input)
    {
        OAuthApiClientToken? ret = null;
        if (Input?.IdToken is String authToken && authToken.IsNotBlank())
        {
            ret = new OAuthApiClientToken
            {
                AuthToken = authToken,
                RefreshToken = Input.RefreshToken,
                Expires_At = Input.Expires_At ?? DateTimeOffset.MaxValue
            };
        }
        return ret;
    }
}
