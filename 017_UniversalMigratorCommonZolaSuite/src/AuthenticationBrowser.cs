/*
 * Drives a browser sign-in for one shard. It builds the start address from the shard's host name.
 * On each detection pass it reads the browser's cookies to see whether sign-in is complete, then
 * exchanges the session cookie for an ApiClient through the session-token helper. Any error during
 * detection yields null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Playwright;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class AuthenticationBrowser : Microsoft.Playwright.AuthenticationBrowser<ApiClient>
{
    public required Shard Shard { protected get; init; }

    protected override async Task<string> GetUriAsync()
    {
        // The host name is appended directly to the web authentication prefix, with no separator
        // added.
        return $"{ConceptAPI.Constants.API.HTTP.API.Authentication.Web}{Shard.HostName}";
    }

    protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = null;
        try
        {
            IReadOnlyList<BrowserContextCookiesResult> Cookies = await BrowserContext.CookiesAsync().DefaultAwait();

            // For the session cookie, a domain that merely contains the host name is enough, and
            // the first match wins.
            var session = Cookies.Where(x => x.Name.AsText().Equals(ConceptAPI.Constants.API.HTTP.API.Authentication.CookieString) && x.Domain.AsText().Contains(Shard.HostName)).FirstOrDefault();
            // The user cookie must be non-blank, and its domain must equal the host name exactly.
            var token = Cookies.Where(x => x.Name.AsText().Equals(ConceptAPI.Constants.API.HTTP.API.Authentication.UserCookieString) && x.Value.IsNotBlank() && x.Domain.AsText().Equals(Shard.HostName)).Any();
            var sessionText = session?.Value;

            if (sessionText is not null && token)
            {
                // Passing a null logger means a failed token exchange is not logged and just
                // returns null.
                ret = await AuthenticationAgentHelpers.SessionTokenAuthenticationAsync(null, Shard, sessionText, Token).DefaultAwait();
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }
        return ret;
    }
}
