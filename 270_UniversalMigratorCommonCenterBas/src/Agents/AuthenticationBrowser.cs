/*
 * Drives a browser sign-in against a shard's API host. On each detection pass it searches the
 * browser's cookies for an access token it can turn into an API client.
 */
using Microsoft.Playwright;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase.Agents;

public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
    #region Properties
    public required Shard Shard { protected get; init; }
    #endregion

    #region Overridden Methods
    /// <summary>
    /// A null shard falls back to the default one.
    /// </summary>
    protected override async Task<string?> GetUriAsync() =>
        (Shard ?? Shards.Default).ApiHost.AbsoluteUri();

    protected override async Task OnPageLoadedAsync(object? sender, IPage Page)
    {
        await base.OnPageLoadedAsync(sender, Page).ConfigureAwait(false);
        await Page.ShowMessage_CustomerUrlRequiredAsync().ConfigureAwait(false);
    }

    protected override async Task<ApiClient?> DetectAsync(
        IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = null;
        try
        {
            // Cookies are grouped by domain. A domain qualifies only if its cookies, keyed by
            // name, parse into a token and its name parses as a shard; the first qualifying domain
            // wins.
            var Goal = (from X in await BrowserContext.CookiesAsync()
                group X by X.Domain into G
                select new
                {
                    G,
                    V1 = G.ToDictionary(x => x.Name, x => x.Value)
                } into x
                select new
                {
                    Cookies = x,
                    V2 = ApiClientTokens.FromDictionary(x.V1)
                } into x
                where x.V2 != null
                select new
                {
                    Tokens = x,
                    V3 = Shards.TryParse(x.Cookies.G.Key)
                } into x
                where x.V3 != null
                select (AccessToken: x.Tokens.V2, Shard: x.V3)).FirstOrDefault();
                    // With no qualifying domain, FirstOrDefault gives a tuple of nulls and no
                    // client is built.
                    if (Goal.AccessToken != null && Goal.Shard != null)
                        ret = await ApiClient.FromAccessTokenAsync(
                            Shard: Goal.Shard,
                            ApiToken: Goal.AccessToken,
                            Token);
        }
        catch(Exception tp)
        {
            // Any failure, including duplicate cookie names within one domain, leaves the result
            // null for this pass.
            tp.Ignore();
        }
        return ret;
    }
    #endregion
}
