/*
 * Exchanges either a refresh token or an authorization code for a new access token at the shard's
 * OAuth 2.0 token endpoint. The two extension methods on Application differ only in the form
 * fields they build. Both pass those fields to GetTokenAsync, which posts them as form content and
 * deserializes the reply. A blank input string, a null or blank host, or a reply without an access
 * token gives null instead of a token.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.PracticePanther;

public static class ApiClientTokens
{
    /// <summary>
    /// The refresh grant sends the client id and secret alongside the refresh token; unlike the
    /// code grant, it sends no redirect_uri.
    /// </summary>
    public static async System.Threading.Tasks.Task<ApiClientToken> FromRefreshTokenAsync
    (
        this Application This,
        string RefreshToken,
        System.Threading.CancellationToken Token = default
    )
    {
        ApiClientToken ret = null;

        if (RefreshToken.IsNotBlank())
        {
            var Values =
                new System.Collections.Generic.Dictionary<string, string>
                {
                    ["grant_type"] = "refresh_token",
                    ["refresh_token"] = RefreshToken,
                    ["client_id"] = This.Key,
                    ["client_secret"] = This.Secret,
                };

            ret = await GetTokenAsync(This.Shard, Values, Token);
        }

        return ret;
    }

    /// <summary>
    /// The code grant also sends the application's redirect_uri, which under OAuth 2.0 must match
    /// the one used when the code was requested.
    /// </summary>
    public static async System.Threading.Tasks.Task<ApiClientToken> FromAuthCodeAsync
    (
        this Application This,
        string AuthCode,
        System.Threading.CancellationToken Token = default
    )
    {
        ApiClientToken ret = null;

        if (AuthCode.IsNotBlank())
        {
            var Values =
                new System.Collections.Generic.Dictionary<string, string>
                {
                    ["grant_type"] = "authorization_code",
                    ["code"] = AuthCode,
                    ["client_id"] = This.Key,
                    ["client_secret"] = This.Secret,
                    ["redirect_uri"] = This.RedirectUri,
                };

            ret = await GetTokenAsync(This.Shard, Values, Token);
        }

        return ret;
    }

    private static async System.Threading.Tasks.Task<ApiClientToken> GetTokenAsync
    (
        Shard Shard,
        System.Collections.Generic.IDictionary<string, string> Values,
        System.Threading.CancellationToken Token = default
    )
    {
        ApiClientToken ret = null;

        var Host = Shard?.HostName;

        if (Host is not null)
        {
            if (Host.IsNotBlank())
            {
                if (Values is not null)
                {
                    // A fresh sender is made per call, with none of the rate-limit or retry steps
                    // that ApiClient chains, and without a bearer header, since the client
                    // credentials travel in the form body.
                    var Sender = System.Net.Http.HttpRequestMessageSenders.SendUsingHttpClient();

                    var Endpoint = $"https://{Host}/oauth2/v2.0/token";

                    var Message = new System.Net.Http.HttpRequestMessageBuilder().HttpPost().Uri(Endpoint).FormContent(Values);

                    var Response = await Sender.SendAsync(Message, default);

                    // The status code is not checked here; the parsed body is accepted only when
                    // its Access_Token is non-blank.
                    var Json = await Response.Content.ReadAsJsonAsync<ApiClientToken>(ConfiguredJsonSerializers.Default, Token);

                    if (Json is ApiClientToken Token2)
                    {
                        if (Token2.Access_Token.IsNotBlank())
                        {
                            ret = Token2;
                        }
                    }
                }
            }
        }

        return ret;
    }
}
