/*
 * Runs a browser sign-in under a time limit. A delay and a wait for one accepted login start
 * together, and the first to finish ends the wait. The shared token source is then cancelled so
 * the other task stops, and the browser task's result is returned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Framework;

namespace UniversalMigrator.Common.Dynamics.Agents;

using Connectivity.Dynamics;
using Connectivity.DynamicsBase;
using UniversalMigrator.Agents;

public static class AuthenticationAgentHelpers
{

    public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {

        ApiClient? ApiClient = null;

        {
            Logger.BotClickerAuthentication_Launched();

            using SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);
            AuthenticationBrowser Service = new() { Shard = Shard, BrowserProfilePath = BrowserProfilePath };

            // Both tasks use the same linked source, so cancelling it once either one finishes
            // also stops the other.
            Task DelayTask = SafeDelay.DelayAsync(Delay, ((ICancellationTokenSource)CTS).Token);
            Task<ApiClient> CompleteTask = Task.Run<ApiClient>(() => Service.AcceptOneAsync(((ICancellationTokenSource)CTS).Token));

            await new[] { DelayTask, CompleteTask }.WhenAnyAsync(((ICancellationTokenSource)CTS).Token);

            await ((ICancellationTokenSource)CTS).CancelAsync();

            // Awaited after cancellation so the browser task has ended before the source is
            // disposed; any exception it finishes with is rethrown here.
            ApiClient = await CompleteTask;

        }

        return ApiClient;

    }

}
