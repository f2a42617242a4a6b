/*
 * Opens a sign-in page for a shard and inspects the browser's cookies. When both the session id
 * cookie and the access token cookie for the shard's host are present, it builds an API client
 * from them. It also passes along every cookie in the browser context. Until then, or if anything
 * fails, detection returns null.
 */
using System.Net;
using System.Net.Http;

using App.Text;

using UniversalMigrator.Connectivity.LinkedIn;

using Microsoft.Playwright;

namespace UniversalMigrator.Common.LinkedIn.Agents;

public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
    public required Shard Shard { protected get; init; }

    protected override async Task<string> GetUriAsync()
    {
        // The start address is a catalog prefix followed by the shard's host name.
        return StringCatalog.GetString7() + this.Shard.HostName;
    }

    protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = null;

        try
        {
            var cookies = await BrowserContext.CookiesAsync().DefaultAwait();
            // Domains are matched by suffix, so a cookie set for a subdomain of the shard host
            // also counts, and the first match is taken.
            var sessionIdCookie = cookies
                .Where(x => x.Name.AsText().Equals(ApiClientTokenNames.SessionIdCookie) && x.Domain.AsText().EndsWith(Shard.HostName))
                .FirstOrDefault();
            var accessTokenCookie = cookies
                .Where(x => x.Name.AsText().Equals(ApiClientTokenNames.AccessTokenCookie) && x.Domain.AsText().EndsWith(Shard.HostName))
                .FirstOrDefault();
            // All cookies are converted and handed to the client, not only the two token cookies.
            var cxs = new List<System.Net.Cookie>();
            foreach (var item in cookies)
                cxs.Add(item.ToHttpCookie());
            var sessionId = sessionIdCookie?.Value;
            // A client is built only when both cookies have values, and otherwise ret stays null.
            if (sessionId is not null)
            {
                var accessToken = accessTokenCookie?.Value;
                if (accessToken is not null)
                {
                    var token = new ApiClientToken
                    {
                        SessionIdCookie = sessionId,
                        AccessTokenCookie = accessToken,
                    };
                    ret = await ApiClient.FromAccessTokenAsync(Shard, token, cxs).DefaultAwait();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure while reading cookies or creating the client results in null instead of
            // an exception.
            ex.Ignore();
        }
        return ret;
    }
}
