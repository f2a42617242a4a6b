/*
 * Drives a Playwright browser to the Tallerel settings page on the supplied shard's host, falling
 * back to the default shard's host. Detection reads the browser's cookies into a session token,
 * works out the shard from the current page URL and builds an ApiClient from both. A failure
 * during detection gives null instead of throwing.
 */
using System.Net;
using System.Net.Http;
using Microsoft.Playwright;
using Cookie = System.Net.Cookie;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Interface to run browser
/// </summary>
public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
{
    /// <summary>
    /// The customer shard
    /// </summary>
    public required Shard? Shard { protected get; init; }

    /// <inheritdoc/>
    protected override async Task<string> GetUriAsync() => $"https://{(new[] { Shard?.HostName, Shards.Default.HostName }
        .WhereIsNotBlank().Coalesce())}/Settings";

    /// <inheritdoc/>
    protected override async Task OnPageLoadedAsync(object sender, IPage Page)
    {
        // Base handling runs first, then the customer-URL prompt is shown.
        await base.OnPageLoadedAsync(sender, Page);
        await Page.ShowMessage_CustomerUrlRequiredAsync();
    }

    /// <inheritdoc/>
    protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = null;
        try
        {
            // All cookies in the browser context are copied, not just those for the current page.
            IReadOnlyList<BrowserContextCookiesResult>? OriginalCookies = await BrowserContext.CookiesAsync();
            List<Cookie> Cookies = OriginalCookies.ToHttpCookies();
            ApiClientToken? SessionToken = new()
            {
                Cookies = [.. Cookies],
            };
            // The shard comes from the current URL, so navigating away from a recognised host
            // stops detection.
            Shard? Shard = Shards.TryParse(Page.Url);
            if (SessionToken is not null && Shard is not null)
            {
                ret = await ApiClient.FromSessionTokenAsync(Shard, SessionToken, Token);
            }
        }
        catch (Exception Ex)
        {
            // Exceptions are ignored, so any failure gives a null result.
            Ex.Ignore();
        }
        return ret;
    }
}
