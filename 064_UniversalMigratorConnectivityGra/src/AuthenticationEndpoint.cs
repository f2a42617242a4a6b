/*
 * Obtains OAuth 2.0 tokens by posting form-encoded grants to a shard's token endpoint. Each public
 * grant method (password, refresh token, authorization code) checks its inputs and builds a
 * key/value list with its grant fields. It then appends the application's client id, secret and
 * redirect URI and passes the list to AuthorizeAsync, which sends it and deserializes the reply.
 * Every public method returns null without sending anything when its required inputs are missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Graph.Core;
using Microsoft.Kiota.Abstractions.Serialization;
using Microsoft.Kiota.Http.HttpClientLibrary;

namespace UniversalMigrator.Connectivity.Graph;

public static class AuthenticationEndpoint
{
    #region Authorize
    public static async Task<AuthResponseJson?> AuthorizeAsync(
        Shard? Shard,
        IEnumerable<(string Key, string? Value)> Values,
        CancellationToken Token = default)
    {
        AuthResponseJson? rt = null;

        // A null shard returns null with no request; the grant methods pass the shard through
        // without checking it.
        if (Shard != null)
        {
            // Taken before sending, so the computed expiry falls at or before the server's own;
            // e.g. Expires_In 3600 read at 10:00:00 gives Expires_At 11:00:00.
            DateTimeOffset now = DateTimeOffset.Now;
            IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> connect = HttpRequestMessageSenders.SendUsingHttpClient();
            // ToDictionary throws if the same key appears twice in Values.
            Dictionary<string, string?> data = Values.ToDictionary();
            // The token endpoint path is resolved against the shard's authentication host.
            string ep = Shard.AuthHost.AbsoluteUri("oauth2/v2.0/token");

            IHttpRequestMessageBuilder mbuild = HttpRequestMessageBuilders.Default.HttpPost()
                .Uri(ep)
                .FormContent(data);

            HttpResponseMessage resp = await connect.SendAsync(mbuild, Token).DefaultAwait();

            string json = await resp.Content.ReadAsStringAsync(Token).DefaultAwait();

            // If the body deserializes to null, rt stays null and no expiry is computed.
            rt = StaticJsonSerializer<ApiClientSerializer>.Instance.Deserialize<AuthResponseJson>(json);

            long? expires = rt?.Expires_In;

            if (expires != null)
            {
                // The record's with-expression makes a copy of the reply that adds the absolute
                // expiry time.
                rt = rt! with { Expires_At = now.AddSeconds((double)expires!) };
            }
        }

        return rt;
    }

    private static List<(string Key, string? Value)> CreateValues(params IEnumerable<(string, string?)> Values) =>
        Values.ToList();

    /// <summary>
    /// Appends the client credentials after the grant fields; a null application adds nothing.
    /// </summary>
    private static void SetApplication(this List<(string Key, string? Value)> This, ApiClientApplication? Application)
    {
        if (Application != null)
        {
            This.Add(("client_id", Application.Key));
            This.Add(("client_secret", Application.Secret));
            This.Add(("redirect_uri", Application.RedirectUri));
        }
    }

    /// <summary>
    /// Gets authentication from login and password
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeUserAsync(
        Shard? Shard,
        ApiClientApplication? Application,
        string? UserName,
        string? Password,
        CancellationToken Token = default)
    {
        AuthResponseJson? rt = null;

        // A blank user name or password skips the request and returns null.
        if (Application != null && UserName.IsNotBlank() && Password.IsNotBlank())
        {
            List<(string Key, string? Value)> lvalue = CreateValues(
                [
                    ("grant_type", "password"),
                    ("username", UserName),
                    ("password", Password)
                ]);

            lvalue.SetApplication(Application);

            rt = await AuthorizeAsync(Shard, lvalue, Token).DefaultAwait();
        }

        return rt;
    }

    /// <summary>
    /// Gets authentication from the refresh token
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeRefreshTokenAsync(
        Shard? Shard,
        ApiClientApplication? Application,
        string? RefreshToken,
        CancellationToken Token = default)
    {
        AuthResponseJson? rt = null;

        // A blank refresh token skips the request and returns null.
        if (Application != null && RefreshToken.IsNotBlank())
        {
            List<(string Key, string? Value)> lvalue = CreateValues(
                [
                    ("grant_type", "refresh_token"),
                    ("refresh_token", RefreshToken)
                ]);

            lvalue.SetApplication(Application);

            rt = await AuthorizeAsync(Shard, lvalue, Token).DefaultAwait();
        }

        return rt;
    }

    /// <summary>
    /// Gets authentication based on the authorization code
    /// </summary>
    public static async Task<AuthResponseJson?> AuthorizeCodeAsync(
        Shard? Shard,
        ApiClientApplication? Application,
        string? Code,
        CancellationToken Token = default)
    {
        AuthResponseJson? rt = null;

        // A blank code skips the request and returns null.
        if (Application != null && Code.IsNotBlank())
        {
            List<(string Key, string? Value)> lvalue = CreateValues(
                [
                    ("grant_type", "authorization_code"),
                    ("code", Code)
                ]);

            lvalue.SetApplication(Application);

            rt = await AuthorizeAsync(Shard, lvalue, Token).DefaultAwait();
        }

        return rt;
    }
    #endregion
}
