/*
 * Provides two sign-in routes shared by the agents. One drives a browser with a saved profile and
 * races it against a time limit. The other signs in with a user name and password through the API
 * client.
 */
namespace UniversalMigrator.Common.CloudLex.Agents;

using UniversalMigrator.Agents;
using Connectivity.CloudLex;
using System.Threading;
using System.Threading.Tasks;

internal static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> BotClickerAuthenticationAsync(Framework.ILogger Logger, Shard Shard, string BrowserProfilePath, System.TimeSpan Delay, CancellationToken Token)
    {
        Logger.BotClickerAuthentication_Launched();

        // A linked source lets this method cancel the browser task itself once the race ends,
        // while the caller's token can still cancel both.
        using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

        var Service = new AuthenticationBrowser()
        {
            Shard = Shard,
            BrowserProfilePath = BrowserProfilePath
        };

        var delay = SafeDelay.DelayAsync(Delay, CTS.Token);

        var task = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

        // Waits for whichever finishes first: the delay or the browser sign-in.
        await new Task[] { delay, task }.WhenAnyAsync(CTS.Token).DefaultAwait();
        
        // Cancelling after the race stops whichever is still running; if the delay won, the
        // browser task is cancelled, and what the await below gives then depends on how
        // AcceptOneAsync handles cancellation.
        await CTS.CancelAsync().DefaultAwait();

        var ret = await task.DefaultAwait();

        return ret;
    }

    public static Task<ApiClient> UserAuthenticationAsync(Framework.ILogger Logger, Shard Shard, string Username, string Password, CancellationToken Token = default)
    {
        // The logger is not used on this route, and failures from the factory are not caught here.
        return ApiClient.FromUserAsync(Shard, Username, Password, Token);
    }
}
