/*
 * Builds an ApiClient in one of two ways: through a browser login accepted by a short-lived
 * AuthenticationQueue host, or directly from an access token. Each path returns null when its
 * needed inputs are absent.
 */
using Framework;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Connectivity.HubSpot.Authentication.Proxy;

namespace UniversalMigrator.Common.HubSpot.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient ret = null;
        Application App = Applications.UniversalMigrator;

        if (App != null)
        {
            Logger.BotClickerAuthentication_Launched();
            var Service = new AuthenticationQueue([App]);
            await Service.TryStartHostAsync();
            Task<ApiClient> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(App, UrlInvoker);
                Task Delaying = SafeDelay.DelayAsync(Delay, Token);
                CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));
                // Waits until either the delay elapses or one login is accepted, whichever comes
                // first; the finally block stops the host even if the request or the wait throws.
                await new Task[] { Delaying, CompleteTask }.WhenAnyAsync(Token);
            }
            finally
            {
                await Service.StopHostAsync();
            }
            // Awaited only after the host has stopped, so the client, or whatever outcome the
            // accept task ended with after a timeout, is read last.
            ret = await CompleteTask;
        }

        return ret;
    }

    public static async Task<ApiClient> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token)
    {
        ApiClient ret = null;
        if (Shard is not null && AccessToken.IsNotBlank())
        {
            try
            {
                ret = await ApiClient.FromAccessTokenAsync(Shard, AccessToken, Token);
            }
            catch (Exception Exception)
            {
                // Any failure to build the client from the token is logged, and the method returns
                // null.
                Logger.Error(Exception);
            }
        }
        return ret;
    }
}
