/*
 * Detects a finished browser login from the browser context's cookies. Across all known shards, it
 * takes the first shard whose host has a non-blank session id cookie and turns that session id
 * into an API client. The login page comes from the configured Shard, but the client is built for
 * the shard the cookies match, which the local variable here shadows.
 */
using Microsoft.Playwright;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using System.Text.Encodings.Web;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;

namespace UniversalMigrator.Common.EBillity.Agents
{
    public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
    {
        public required Shard Shard { protected get; init; }

        protected override async Task<string> GetUriAsync()
        {
            return Shard.LoginUrl;
        }

        protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
        {
            ApiClient? ret = default;

            try
            {
                var Cookies = await BrowserContext.CookiesAsync();
                (var Shard, var ApiToken) = Shards.All
                    .Select(X => (X, Host1: X.HostName))
                    .Select(x => (x, Host2: Text.Https + x.X.HostName))
                    .Select(x => (x, ShardCookies: Cookies.Where(V => V.Domain.AsText().Equals(x.x.Host1, x.Host2)).ToLookup(by => by.Name, StringComparer.InvariantCultureIgnoreCase)))
                    .Select(x => (x, SessionId: x.ShardCookies[ApiClientTokenNames.SessionId].FirstOrDefault()?.Value))
                    .Where(x => x.SessionId.IsNotBlank())
                    .Select(x => (x, AccessToken: new ApiClientToken() { SessionId = x.SessionId }))
                    .Select(x => (x.x.x.x.x.X, x.AccessToken))
                    .ToList()
                    .FirstOrDefault();
                ret = await ApiClient.FromAccessTokenAsync(Shard, ApiToken, Token);
            }
            catch(Exception ex)
            {
                // Any failure, including in client creation, returns null.
                ex.Ignore();
            }

            return ret;
        }
    }
}
