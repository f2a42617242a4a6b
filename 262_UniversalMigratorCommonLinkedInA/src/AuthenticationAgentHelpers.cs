/*
 * Signs in to a shard through a browser and returns the resulting client. A delay caps the wait,
 * and whichever of the delay or the sign-in task finishes first ends the attempt.
 */
namespace UniversalMigrator.Common.LinkedIn.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LinkedIn;

using System.Threading.Tasks;

using Framework;

using Microsoft.Playwright;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger? Logger, Shard? Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? Ret = null;

        // Without a shard there is nothing to sign in to, so null is returned before any browser
        // starts.
        if (Shard is null)
            return Ret;

        Logger.BotClickerAuthentication_Launched();
        using var cts = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);
        var service = new AuthenticationBrowser
        { 
            Shard = Shard,
            BrowserProfilePath = BrowserProfilePath
        };
        var wait = SafeDelay.DelayAsync(Delay, cts.Token);
        var task1 = Task.Run(() => service.AcceptOneAsync(cts.Token));

        await new Task[] { wait, task1 }.WhenAnyAsync(cts.Token).DefaultAwait();
        // Cancelling the shared token after the first task completes stops the one still running.
        await cts.CancelAsync().DefaultAwait();
        // The sign-in task is awaited even after cancellation, so a client it produced before the
        // delay ran out is still returned.
        Ret = await task1.DefaultAwait();

        return Ret;
    }
}
