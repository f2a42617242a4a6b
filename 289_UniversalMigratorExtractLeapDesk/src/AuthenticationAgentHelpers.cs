/*
 * Helpers for the extraction agents. The first races an interactive browser login against a time
 * limit and returns the client captured during the login. The second maps a diagnostic cache
 * folder onto client cache options. In the browser flow, the delay and the login share one linked
 * cancellation source, so whichever finishes first can cancel the other.
 */
using Framework;
using Microsoft.Playwright;
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Caching;
using UniversalMigrator.Connectivity.LeapDesktop.Diagnostics;
using UniversalMigrator.Extract.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

public static class AuthenticationAgentHelpers
{
    /// <summary>
    /// Runs an interactive browser-assisted authentication flow and returns an authenticated API client.
    /// </summary>
    public static async Task<ApiClient> BotClickerAuthenticationAsync(
        ILogger Logger,
        string BrowserProfilePath,
        TimeSpan Delay,
        CancellationToken Token)
    {
        Logger.BotClickerAuthentication_Launched();

        // Linking to the caller's token means outside cancellation also stops both the delay and
        // the browser.
        using (SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token))
        {
            AuthenticationBrowser Service = new AuthenticationBrowser()
            {
                BrowserProfilePath = BrowserProfilePath
            };
            Task DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
            // The browser work runs on the thread pool, so the delay task runs alongside it.
            Task<ApiClient> CompleteTask = Task.Run(delegate ()
            {
                return Service.AcceptOneAsync(CTS.Token);
            });

            await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(CTS.Token);
            // Cancelling after either task ends stops the one still running. If the delay won, the
            // value or exception awaited below depends on how the login handles cancellation.
            await CTS.CancelAsync();

            ApiClient ret = await CompleteTask;
            return ret;
        }
    }

    public static ApiClientCacheOptions ToApiClientOptions(this Include_DiagnosticContent_CachePath Include_DiagnosticContent_CachePath)
    {
        // Both paths sit under the same table folder and differ only in their final segment, which
        // comes from each cached client's Querystring constant.
        var Cache = Include_DiagnosticContent_CachePath.TryJoinPath([DiagnosticContentJsons.TableName, CachedHttpClient_IncludingCache.Querystring]);
        var Logging = Include_DiagnosticContent_CachePath.TryJoinPath([DiagnosticContentJsons.TableName, CachedHttpClient_IncludingLogging.Querystring]);

        return new ApiClientCacheOptions()
        {
            Caching_Path = Cache,
            Logging_Path = Logging,
        };
    }
}
