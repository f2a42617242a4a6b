/*
 * Supplies the start address and the detection step for a browser-based sign-in. The page opens at
 * the shard's application host. Each detection attempt reads the access and refresh tokens from
 * the page's local storage and a session cookie from the browser context. When both tokens are
 * present, it builds an OAuth token and asks the API client to build a client from it for the
 * shard. Any exception during detection is swallowed, so a failed or incomplete attempt yields
 * null rather than an error.
 */
namespace UniversalMigrator.Common.CloudLex.Agents;

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Playwright;
using Connectivity;
using Connectivity.CloudLex;
using System.Net;
using System.Net.Http;

public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
	public required Shard Shard
    {
        protected get; 
		init;
	}

    protected override async Task<string> GetUriAsync()
	{
        // Falls back to the default shard when Shard is null, even though the property is
        // required.
        return (Shard ?? Shards.Default).AppHost1.AbsoluteUri();
    }

    protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = default;

        try
        {
            var AccessToken = await Page.GetLocalStorageAsync(ApiClientTokenNames.AccessToken).DefaultAwait();

            var RefreshToken = await Page.GetLocalStorageAsync(ApiClientTokenNames.RefreshToken).DefaultAwait();

            // The session cookie is looked up by prefix and carried into the token below.
            var Cookie = (await BrowserContext.CookiesAsync().DefaultAwait())
                .Where(x => x.Name.AsText()
                    .StartsWith(ApiClientTokenNames.SessionCookiePrefix)
                ).FirstOrDefault();
            
            ApiClientToken? ApiClientToken = default;

            // Both tokens must be non-blank; if either is missing, no token is built and the
            // method returns null.
            if (AccessToken.IsNotBlank() && RefreshToken.IsNotBlank())
            {
                // The cookie is optional: if no cookie name starts with the prefix, the name and
                // value stay null.
                var cookie_name = Cookie?.Name;
                var cookie_value = Cookie?.Value;

                // The expiry is not read from the page; it is set to one hour from now on the
                // local clock.
                ApiClientToken = new OAuthApiClientToken
                {
                    AccessToken = AccessToken,
                    RefreshToken = RefreshToken,
                    Expires_At = DateTimeOffset.Now.AddHours(1),
                    CookieName = cookie_name,
                    CookieValue = cookie_value,
                };
            }

            // Unlike GetUriAsync, detection does not fall back to the default shard, so a null
            // Shard yields null.
            if (ApiClientToken is not null && Shard is not null)
            {
                ret = await ApiClient.FromApiClientTokenAsync(
                    Shard,
                    ApiClientToken,
                    Token
                ).DefaultAwait();
            }
        }
        catch (Exception ex) { ex.Ignore(); }

        return ret;
    }
}
