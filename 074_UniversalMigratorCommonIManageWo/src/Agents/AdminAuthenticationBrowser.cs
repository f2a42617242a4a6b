/*
 * Runs the browser sign-in for administrators. After each page load it shows an "admin access
 * required" notice. It keeps a detected client only when that client's access token is an
 * ImccApiClientToken or an AuthApiClientToken.
 */
namespace UniversalMigrator.Common.IManageWork.Agents;

using Microsoft.Playwright;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.IManageWork;

public class AdminAuthenticationBrowser : AuthenticationBrowser
{
    protected override async Task OnPageLoadedAsync(object sender, IPage Page)
    {
        await base.OnPageLoadedAsync(sender, Page);
        await Page.ShowMessageAsync("admin access required");
    }

    protected override async Task<ApiClient?> DetectAsync(IBrowserContext BrowserContext, IPage Page, CancellationToken Token)
    {
        ApiClient? ret = null;
        ApiClient? api = await base.DetectAsync(BrowserContext, Page, Token);
        ApiClientToken? aat = api?.AccessToken;
        // A missing client or a client with no token gives null. A client with any other token
        // type also gives null, so the caller keeps waiting for an admin sign-in.
        if (aat is not null)
        {
            if (aat is ImccApiClientToken|| aat is AuthApiClientToken)
            {
                ret = api;
            }
        }
        return ret;
    }
}
