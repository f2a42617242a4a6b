/*
 * Runs one browser sign-in against a shard and returns the resulting API client, racing it against
 * a time limit.
 */
using Framework;

using Microsoft.Playwright;

using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Common.FirmCentral.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger Logger, Shard? Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? ret = null;
        // Without a shard nothing is launched or logged, and null is returned.
        if (Shard is null) return ret;
        Logger.BotClickerAuthentication_Launched();
        using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);
        var Service = new AuthenticationBrowser
        {
            Shard = Shard,
            BrowserProfilePath = BrowserProfilePath
        };
        Task Completion = SafeDelay.DelayAsync(Delay, CTS.Token);
        Task<ApiClient?> Action = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
        // Whichever of the delay or the sign-in finishes first ends the wait.
        await new Task[] { Completion, Action }.WhenAnyAsync(CTS.Token);
        // Cancelling the linked source stops the other task, so a sign-in still open when the
        // delay runs out is told to stop.
        await CTS.CancelAsync();
        // The result comes from the sign-in task even when the delay won.
        ret = await Action;
        return ret;
    }
}
