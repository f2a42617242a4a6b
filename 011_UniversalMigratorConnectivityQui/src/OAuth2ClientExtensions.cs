/*
 * Turns Intuit OAuth2 client responses into ApiClientToken records and builds the authorization
 * URL. The two async helpers request a token, by authorization code or by refresh token, and pass
 * the response through ToToken. GetAuthorizationUrlInternal first asks the library for the URL and
 * builds the same query string by hand if that call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Intuit.Ipp.OAuth2PlatformClient;
using Serilog;

namespace UniversalMigrator.Connectivity.Quickbooks;

public static class OAuth2ClientExtensions
{
    /// <summary>
    /// Returns null when the response is null or its access token is blank. Otherwise expiry times
    /// are offsets from Now; for example, Now 10:00 with AccessTokenExpiresIn 3600 gives an access
    /// expiry of 11:00.
    /// </summary>
    public static ApiClientToken? ToToken(this TokenResponse This, DateTimeOffset Now)
    {
        ApiClientToken? Token = null;

        if (This?.AccessToken.IsNotBlank() == true)
        {
            Token = new ApiClientToken
            {
                Type = This.TokenType,
                AccessToken = This.AccessToken,
                Refresh_Token = This.RefreshToken,
                AccessToken_ExpiresAt = Now.AddSeconds(This.AccessTokenExpiresIn),
                RefreshToken_ExpiresAt = Now.AddSeconds(This.RefreshTokenExpiresIn),
            };
        }

        return Token;
    }


    public static async Task<ApiClientToken?> GetRefreshTokenAsync(this OAuth2Client This, string RefreshToken, CancellationToken Token = default)
    {
        // Now is taken before the request is sent, so the stored expiries fall at or slightly
        // before the server's real ones.
        DateTimeOffset Now = DateTimeOffset.Now;

        return (await This.RefreshTokenAsync(RefreshToken, cancellationToken: Token).DefaultAwait()).ToToken(Now);
    }

    public static async Task<ApiClientToken?> GetApiClientTokenAsync(this OAuth2Client This, string Code, CancellationToken Token = default)
    {
        DateTimeOffset Now = DateTimeOffset.Now;

        return (await This.GetBearerTokenAsync(Code, Token).DefaultAwait()).ToToken(Now);
    }

    public static string GetAuthorizationUrlInternal(this OAuth2Client This, List<OidcScopes> Scopes, string StateText)
    {
        // Placeholder only; both branches below overwrite it or throw.
        string Result = nameof(GetAuthorizationUrlInternal);

        try
        {
            Result = GetAuthorizationUrlInternal_SerilogNotBroken(This, Scopes, StateText);
        }
        catch (Exception E)
        {
            // Any exception from the library path is dropped, and the manual builder is used
            // instead; an exception from that builder reaches the caller.
            E.Ignore();
            Result = GetAuthorizationUrlInternal_SerilogBroken(This, Scopes, StateText);
        }

        return Result;
    }

    private static string GetAuthorizationUrlInternal_SerilogNotBroken(this OAuth2Client This, List<OidcScopes> scopes, string state)
    {
        string StateText = Uri.EscapeDataString(state);

        return This.GetAuthorizationURL(scopes, StateText);
    }


    private static string GetAuthorizationUrlInternal_SerilogBroken(this OAuth2Client This, List<OidcScopes> scopes, string state)
    {
        // The discovery document must supply an authorize endpoint; a null or empty value throws
        // here rather than producing a relative URL.
        bool AuthEndpointIsAbsent = string.IsNullOrEmpty(This.DiscoveryDoc.AuthorizeEndpoint);

        if (AuthEndpointIsAbsent)
        {
            throw new Exception("OpenID Connect authorization endpoint not found.");
        }

        // The scope strings are joined by JoinSpace and escaped as a single value, so separating
        // spaces become %20.
        string Scopes = Uri.EscapeDataString(scopes.Select(x => x.GetStringValue()).JoinSpace());
        string RedirectUri = Uri.EscapeDataString(This.RedirectURI);
        string StateText = Uri.EscapeDataString(state);

        // Only the scope, redirect URI and state are escaped; client_id and the endpoint are
        // inserted as they are.
        return $"{This.DiscoveryDoc.AuthorizeEndpoint}?client_id={This.ClientID}&scope={Scopes}&redirect_uri={RedirectUri}&response_type=code&state={StateText}";
    }


}
