/*
 * Obtains tokens from AWS Cognito for a shard in two ways: a user-pool sign-in with user name and
 * password using SRP, and an exchange of a refresh token. Each call builds a Cognito client for
 * the shard's region and disposes it when the call ends. The AWS result goes through
 * CognitoExtensions to become an AuthResponseJson. Null or blank inputs return null without any
 * network call.
 */
using Amazon;
using Amazon.CognitoIdentityProvider;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public static class AuthenticationEndpoint
{
    public static async Task<AuthResponseJson?> AuthorizeUserAsync(Shard Shard, String UserName, String Password, CancellationToken Token = default)
    {
        AuthResponseJson? ret = null;
        if (Shard is not null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            // Captured before the request, so the computed expiry falls slightly early rather than
            // late.
            DateTimeOffset Start = DateTimeOffset.Now;
            RegionEndpoint region = RegionEndpoint.GetBySystemName(Shard.Cognito_Region);
            using AmazonCognitoIdentityProviderClient AuthClient = new AmazonCognitoIdentityProviderClient(region);
            // A null client secret suits an app client that has no secret.
            CognitoUserPool UserPool = new CognitoUserPool(poolID: Shard.Cognito_UserPoolId, clientID: Shard.Cognito_ClientId
                , provider: AuthClient, clientSecret: null);
            CognitoUser User = new Amazon.Extensions.CognitoAuthentication.CognitoUser(UserName
                , Shard.Cognito_ClientId, UserPool, AuthClient, null, null, null, null);
            // SRP proves the password without sending it. If Cognito answers with a further
            // challenge instead of tokens, there is no AuthenticationResult and the result is
            // null.
            ret = (await User.StartWithSrpAuthAsync(new InitiateSrpAuthRequest { Password = Password }, Token)).ToAuthResponseJson(Start);
        }
        return ret;
    }

    public static async Task<AuthResponseJson?> AuthorizeRefreshTokenAsync(Shard Shard, String RefreshToken, CancellationToken Token = default)
    {
        AuthResponseJson? ret = null;
        if (Shard is not null && RefreshToken.IsNotBlank())
        {
            DateTimeOffset Start = DateTimeOffset.Now;
            RegionEndpoint region = RegionEndpoint.GetBySystemName(Shard.Cognito_Region);
            using AmazonCognitoIdentityProviderClient AuthClient = new AmazonCognitoIdentityProviderClient(region);
            ret = (await AuthClient.GetTokensFromRefreshTokenAsync(new GetTokensFromRefreshTokenRequest
            {
                ClientId = Shard.Cognito_ClientId,
                RefreshToken = RefreshToken
            }, Token)).ToAuthResponseJson(Start, RefreshToken);
        }
        return ret;
    }
}
