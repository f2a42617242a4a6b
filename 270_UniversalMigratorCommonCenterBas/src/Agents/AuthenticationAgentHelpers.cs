/*
 * Obtains an API client in one of two ways: from a user name and password, or by opening an
 * authentication browser and waiting up to a delay for a sign-in to complete.
 */
using Framework;
using Microsoft.Playwright;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase.Agents;

public static class AuthenticationAgentHelpers
{
    #region UserAuthentication
    public static async Task<ApiClient> UserAuthenticationAsync(
        string UserName, string Password, Shard Shard, CancellationToken Token) =>
        await Authenticator.AuthenticateAsync(UserName, Password, Shard, Token);
    #endregion

    #region BotClickerAuthentication
    public static async Task<ApiClient> BotClickerAuthenticationAsync(
        ILogger Logger, Shard Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? ret = null;
        Logger.BotClickerAuthentication_Launched();
        {
            // The linked source lets the helper stop both the delay and the browser wait without
            // cancelling the caller's token.
            using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);
            var Service = new AuthenticationBrowser()
            {
                Shard = Shard,
                BrowserProfilePath = BrowserProfilePath
            };
            var TimeoutTask = SafeDelay.DelayAsync(Delay, CTS.Token);
            var CompleteTask = Task.Run<ApiClient>(() => Service.AcceptOneAsync(CTS.Token));
            await new[] { TimeoutTask, CompleteTask }.WhenAnyAsync(CTS.Token);
            // Cancelling here stops whichever task lost the race: the delay after a sign-in, or
            // the browser wait after a timeout.
            await CTS.CancelAsync();
            // The caller gets the browser task's result or its exception.
            ret = await CompleteTask.ConfigureAwait(false);
        }
        return ret;
    }
    #endregion
}
