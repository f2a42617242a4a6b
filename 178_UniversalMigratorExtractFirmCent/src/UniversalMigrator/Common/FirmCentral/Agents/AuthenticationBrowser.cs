/*
 * Spots a finished sign-in for a shard by reading the browser's current page and cookies and
 * building an API client from them. Detection returns null until both a shard and a token are
 * found, and any exception is swallowed, so a page that is still loading or navigating just counts
 * as not yet signed in.
 */
using Microsoft.Playwright;

using System.Threading;

using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Common.FirmCentral.Agents;

public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
    public required Shard Shard { protected get; init; }

    protected override async Task<string> GetUriAsync() => "" + Shard.HostName;

    protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = null;
        try
        {
            string Url = Page.Url;
            Shard? Shard = Shards.TryParse(Url);
            string Html = await Page.ContentAsync();
            // Only cookies whose domain ends with the configured shard's host name are kept,
            // paired as name and value.
            var Cookies = (await BrowserContext.CookiesAsync())
                              .Where(x => x.Domain.AsText().EndsWith(this.Shard.HostName))
                              .Select(x => KeyValuePair.Create(x.Name, x.Value))
                              .ToList();
            ApiClientToken? ApiClientToken = ApiClientTokens.From(Html, Cookies);
            // The client is built for the shard parsed from the current URL, not the configured
            // one.
            if (Shard is not null && ApiClientToken is not null)
            {
                ret = await ApiClient.FromAccessTokenAsync(Shard, ApiClientToken, Token);
            }
        } catch(Exception ex) { ex.Ignore(); }
        return ret;
    }
}
