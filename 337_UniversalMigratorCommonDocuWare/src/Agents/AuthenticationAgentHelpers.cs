/*
 * Runs an interactive browser login and returns the resulting ApiClient, or null. It builds the
 * same ordered application list as the token helpers and resolves the shard's authentication
 * endpoint. It then starts an AuthenticationQueue host on that endpoint and asks it to request a
 * login through the UrlInvoker. It waits until either the login is accepted, Delay elapses or
 * Token is cancelled. The host is then stopped, and the accept task's result is returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Common.DocuWare.Agents;

internal static partial class AuthenticationAgentHelpers
{
    public static async Task<ApiClient?>
        BrowserAuthenticationAsync(ILogger Logger, ApiClientApplication App, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient?               ret  = default;
        AuthenticationEndpoint?  auth = default;
        var                      lst  = new List<ApiClientApplication> { App };

        lst.Add(ApiClientApplications.All);

        var           Apps  = lst.WhereIsNotNull().Distinct().ToImmutableArray();
        // MyApp is the first entry of the list, so the caller's App is used for the login request,
        // and the shared application only when App is absent.
        ApiClientApplication? MyApp = Apps.FirstOrDefault();

        auth = await AuthenticationEndpoint.FromShardAsync(Shard, Token);

        // If the application, shard or endpoint is missing, no browser is launched and null is
        // returned.
        if (MyApp is not null && Shard is not null && auth is not null)
        {
            Logger.BotClickerAuthentication_Launched();

            var Service = new AuthenticationQueue(Apps) { Shard = auth };
            
            // The host runs before the login is requested, and the finally block stops it even
            // when the request or the wait throws.
            await Service.TryStartHostAsync();
            Task<ApiClient?> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(MyApp, UrlInvoker);

                var Delayed = SafeDelay.DelayAsync(Delay, Token);
                // AcceptOneAsync gets CancellationToken.None, so Token cannot cancel it directly.
                // Only the surrounding wait observes Token.
                CompleteTask = Task.Run(() =>
                    Service.AcceptOneAsync(true, CancellationToken.None));
            
                // Whichever finishes first ends the wait: the Delay timer or an accepted login.
                await new Task[] { Delayed, CompleteTask }.WhenAnyAsync(Token);
            }
            finally
            {
                await Service.StopHostAsync();
            }

            // This is awaited after the host has stopped. When Delay elapsed first, it still waits
            // for AcceptOneAsync to finish.
            ret = await CompleteTask;
        }

        return ret;
    }
}
