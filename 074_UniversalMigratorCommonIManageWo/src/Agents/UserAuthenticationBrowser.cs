/*
 * Runs the browser sign-in for ordinary users, adding a customer-URL-required message to each
 * loaded page after the base handling.
 */
namespace UniversalMigrator.Common.IManageWork.Agents;

using Microsoft.Playwright;
using System.Threading.Tasks;

public class UserAuthenticationBrowser : AuthenticationBrowser
{
    protected override async Task OnPageLoadedAsync(object sender, IPage Page)
    {
        await base.OnPageLoadedAsync(sender, Page);
        await Page.ShowMessage_CustomerUrlRequiredAsync();
    }
}
