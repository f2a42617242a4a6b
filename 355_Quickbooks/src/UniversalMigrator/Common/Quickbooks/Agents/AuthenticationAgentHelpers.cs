/*
 * Runs one browser sign-in for a shard's application and returns the resulting client, or null
 * when the shard has no application. It starts a local authentication host and asks it to open the
 * login link. It then waits for either the callback or the delay, whichever comes first, and stops
 * the host before reading the result.
 */
#nullable enable

using System.Net.Http;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Common.Quickbooks.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? Outcome = null;

        if (GlobalApplications.UniversalMigrator.ApplicationForShard(Shard) is {} App)
        if (Shard is not null)
        {
            Logger.BotClickerAuthentication_Launched();

            var Service = new AuthenticationQueue(GlobalApplications.UniversalMigrator.Applications);
            await Service.TryStartHostAsync();
            Task<ApiClient?> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(App, UrlInvoker);

                Task CompletionDelay = SafeDelay.DelayAsync(Delay, Token);
                CompleteTask = Task.Run(() => Service.AcceptOneAsync());

                await new[] { CompletionDelay, CompleteTask }.WhenAnyAsync(Token);
            }
            finally
            {
                await Service.StopHostAsync();
            }

            // Awaited after the host stops, so any exception from the accept task surfaces here.
            Outcome = await CompleteTask;
        }

        return Outcome;
    }
}
