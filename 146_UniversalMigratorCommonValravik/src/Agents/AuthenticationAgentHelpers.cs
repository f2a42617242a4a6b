/*
 * Runs a browser sign-in and races it against a time limit, returning the client the browser
 * captured or null.
 */
using Framework;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger Logger, Shard? Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? Result = null;
        // Without a shard, no browser is launched and null is returned.
        if (Shard is not null)
        {
            Logger.BotClickerAuthentication_Launched();

            using SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);
            AuthenticationBrowser Service = new()
            {
                BrowserProfilePath = BrowserProfilePath
            };
            // The delay limits how long the browser sign-in may run, and the wait ends as soon as
            // either task completes.
            Task Task0 = SafeDelay.DelayAsync(Delay, CTS.Token);
            Task<ApiClient> Task1 = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
            Task CompleteTask = await new[]
            {
                Task0,
                Task1
            }.WhenAnyAsync(CTS.Token).DefaultAwait();
            // Cancelling the linked source signals whichever task is still running to stop, so
            // neither outlives this call.
            await CTS.CancelAsync().DefaultAwait();
            Result = await Task1.DefaultAwait();
        }
        return Result;
    }
}
