using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Agent helpers
/// </summary>
public static class AuthenticationAgentHelpers
{
    /// <summary>
    /// Launches the authentication browser and returns the first <see cref="ApiClient"/> it detects,
    /// or <see langword="null"/> if none is detected before the supplied delay elapses.
    /// </summary>
    public static async Task<ApiClient?> BotClickerAuthenticationAsync(this Framework.ILogger Logger, Shard? Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? ret = null;
        // The linked source lets the caller's token stop the browser, while the local cancel below
        // stops it when the delay wins.
        Logger.BotClickerAuthentication_Launched();
        using (SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token))
        {
            AuthenticationBrowser Service = new()
            {
                Shard = Shard,
                BrowserProfilePath = BrowserProfilePath,
            };
            Task DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
            Task<ApiClient?> CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
            // Waits for whichever of the delay or the detection finishes first.
            await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(CTS.Token);
            // Cancelling here stops the other task, so the browser is not left running after the
            // delay or after a client is found.
            await CTS.CancelAsync();
            // Awaited after cancellation so the result is taken from the detection task itself;
            // null comes back when it ended without a client.
            ret = await CompleteTask;
        }
        return ret;
    }
}
