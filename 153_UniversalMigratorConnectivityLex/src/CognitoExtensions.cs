/*
 * Maps Cognito authentication results to AuthResponseJson. Each overload returns null when the
 * response or its AuthenticationResult is missing. The refresh overload also restores the refresh
 * token that was used for the request.
 */
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public static class CognitoExtensions
{
    public static AuthResponseJson? ToAuthResponseJson(this AuthenticationResultType? This, DateTimeOffset Now)
    {
        AuthResponseJson? ret = null;
        // Access token, ID token, token type and ExpiresIn must all be present, or null is
        // returned; the refresh token is optional.
        if (This?.AccessToken is String accessToken
            && This?.IdToken is String idToken
            && This?.TokenType is String tokenType
            && This?.ExpiresIn is Int32 expiresIn)
        {
            // Expiry is the start time plus ExpiresIn: a start of 12:00:00 with ExpiresIn 3600
            // gives 13:00:00.
            ret = new AuthResponseJson
            {
                AccessToken = accessToken,
                IdToken = idToken,
                RefreshToken = This.RefreshToken,
                TokenType = tokenType,
                Expires_In = expiresIn,
                Expires_At = Now.AddSeconds(expiresIn)
            };
        }
        return ret;
    }

    public static AuthResponseJson? ToAuthResponseJson(this AuthFlowResponse? This, DateTimeOffset Now)
    {
        return This?.AuthenticationResult.ToAuthResponseJson(Now);
    }

    public static AuthResponseJson? ToAuthResponseJson(this GetTokensFromRefreshTokenResponse? This, DateTimeOffset Now, String RefreshToken)
    {
        AuthResponseJson? ret =  This?.AuthenticationResult.ToAuthResponseJson(Now);
        if (ret is not null)
        {
            // A copy is made with the caller's refresh token, replacing whatever the response
            // carried, so later refreshes keep a usable token.
            ret = ret with { RefreshToken = RefreshToken };
        }
        return ret;
    }
}
