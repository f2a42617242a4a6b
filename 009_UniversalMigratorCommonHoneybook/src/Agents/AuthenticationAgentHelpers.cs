/*
 * Holds the sign-in routines the agents share. The token and user-name routes pass the shard and
 * credentials straight to the ApiClient factory methods. The browser route starts an
 * AuthenticationBrowser, races it against a delay, and then cancels whichever of the two is still
 * running.
 */
using Framework;
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Honeybook;

namespace UniversalMigrator.Common.Honeybook.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? ret = default;

        // With a null shard no browser is launched and the default null client is returned.
        if (Shard != null)
        {
            Logger.BotClickerAuthentication_Launched();

            // A linked source lets this method cancel both the delay and the browser wait without
            // cancelling the caller's token.
            using var cts = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

            var service = new AuthenticationBrowser()
            {
                Shard = Shard,
                BrowserProfilePath = BrowserProfilePath
            };

            var delayTask = SafeDelay.DelayAsync(Delay, cts.Token);
            var servicesTask = Task.Run(() => service.AcceptOneAsync(cts.Token));
            // Continues as soon as either the delay elapses or the browser finishes accepting a
            // sign-in.
            await new Task[] { delayTask, servicesTask }.WhenAnyAsync(cts.Token).DefaultAwait();

            // Stops the task that lost the race. If the delay finished first, this cuts the
            // browser wait short.
            await cts.CancelAsync().DefaultAwait();

            ret = await servicesTask.DefaultAwait();
        }

        return ret;
    }

    public static async Task<ApiClient> AccessTokenAuthenticationAsync(ILogger AgentLogger, Shard Shard, ApiClientToken ApiToken, CancellationToken Token)
        => await ApiClient.FromAccessTokenAsync(Shard, ApiToken, Token).DefaultAwait();

    /// <summary>
    /// Overload that unpacks the user name and password from the account record and forwards them.
    /// </summary>
    public static Task<ApiClient> UserAuthenticationAsync(ILogger AgentLogger, Shard Shard, Authorization_UserAccount UserAccount, CancellationToken Token)
        => UserAuthenticationAsync(AgentLogger, Shard, UserAccount.UserName, UserAccount.Password, Token);

    public static async Task<ApiClient> UserAuthenticationAsync(ILogger AgentLogger, Shard Shard, string UserName, string Password, CancellationToken Token)
        => await ApiClient.FromUserAsync(Shard, UserName, Password, Token).DefaultAwait();
}
