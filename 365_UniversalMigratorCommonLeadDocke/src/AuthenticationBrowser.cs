/*
 * Drives a browser toward a LeadDocket API host and tries to turn the page the user reaches into
 * an API client. It overrides three hooks of the base browser class: the start URI, handling after
 * a page loads, and detection of a client from the current page. Detection returns null whenever
 * no client could be built from that page.
 */
using Microsoft.Playwright;
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Agents
{
    /// <summary>
    /// Works to authenticate a web browser using LeadDocket.
    /// </summary>
    public class AuthenticationBrowser : AuthenticationBrowser<ApiClient>
    {
        /// <summary>
        /// Required argument.
        /// </summary>
        public required Shard Shard { protected get; init; }

        /// <inheritdoc/>
        protected override async Task<string> GetUriAsync()
        {
            // When no shard is given, the default shard's API host is opened.
            return (Shard ?? Shards.Default).ApiHost.AbsoluteUri();
        }

        /// <inheritdoc/>
        protected override async Task OnPageLoadedAsync(object sender, IPage Page)
        {
            await base.OnPageLoadedAsync(sender, Page);
            // The customer-URL prompt is shown only after the base page-load handling has
            // finished.
            await Page.ShowMessage_CustomerUrlRequiredAsync();
        }

        /// <inheritdoc/>
        protected override async Task<ApiClient> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
        {
            ApiClient ret = null;

            try
            {
                // The shard is inferred from the current page URL; if none is recognised, no
                // request is made and ret stays null.
                var Shard = Shards.TryParse(Page.Url);
                ApiClientToken ApiClientToken = null;
                if (Shard != null)
                {
                    var uri = Shard.ApiHost.AbsoluteUri(TextTables.TextLookup.dr());
                    // The token is parsed from HTML fetched through the browser context's request
                    // API, which shares that context's cookies and therefore its logged-in
                    // session.
                    ApiClientToken = ApiClientTokens.CreateFromHtml(await (await BrowserContext.APIRequest.GetAsync(uri)).TextAsync());
                }

                // A client is built only when both the shard and the parsed token are present.
                if (ApiClientToken != null && Shard != null)
                {
                    ret = await ApiClient.FromApiClientTokenAsync(Shard, ApiClientToken, Token);
                }
            }
            catch (System.Exception ex) { ex.Ignore(); }

            // Any exception from fetching, parsing or client creation is ignored, so a failed
            // attempt yields null rather than throwing.
            return ret;
        }
    }
}
