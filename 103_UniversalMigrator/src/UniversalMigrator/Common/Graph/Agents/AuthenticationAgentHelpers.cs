/*
 * Runs one interactive browser login. It builds a queue over the given application plus the known
 * applications and starts the queue's local host. It then requests a login through the URL invoker
 * and waits for whichever ends first: the first accepted callback or the delay. The host is
 * stopped in every case before the result is read.
 */
using Framework;
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Common.Graph.Agents;

internal static class AuthenticationAgentHelpers
{
    #region BrowserAuthenticationAsync

    public static async Task<ApiClient?> BrowserAuthenticationAsync(
        ILogger Logger,
        ApiClientApplication App,
        Shard Shard,
        UrlInvoker UrlInvoker,
        TimeSpan Delay,
        CancellationToken Token)
    {
        ApiClient? oResult = null;

        var TheApps = new List<ApiClientApplication>();
        TheApps.Add(App);
        TheApps.AddRange(ApiClientApplications.All);

        // Null entries and repeats are dropped. A non-null App stays first, so MyApp is App, or
        // else the first known application.
        ImmutableArray<ApiClientApplication> Apps = TheApps.WhereIsNotNull().Distinct().ToImmutableArray();

        var MyApp = Apps.FirstOrDefault();
        if (MyApp is not null && Shard is not null)
        {
            Logger.BotClickerAuthentication_Launched();

            var Service = new AuthenticationQueue(Apps)
            {
                Shard = Shard
            };

            await Service.TryStartHostAsync();
            Task<ApiClient?> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(MyApp, UrlInvoker);

                Task Delay_Task = SafeDelay.DelayAsync(Delay, Token);
                CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

                await new Task[] { Delay_Task, CompleteTask }.WhenAnyAsync(Token);
            }
            finally
            {
                await Service.StopHostAsync();
            }

            // Reached only after the host has stopped. If the delay won the race, this still waits
            // for the accept task to finish.
            oResult = await CompleteTask;
        }

        return oResult;
    }

    #endregion
}
