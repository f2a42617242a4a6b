/*
 * Produces an authenticated ApiClient, or null when sign-in fails. The browser path starts a local
 * AuthenticationQueue host, requests a login through the given invoker, and waits for one accepted
 * callback or for the delay to run out. The access-token path builds a client directly and keeps
 * it only if an account-info call returns a result.
 */
using System;
using System.Dynamic;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading;
using System.Runtime;
using System.Threading.Tasks;
using Framework;
using Framework.Connectivity;
using Framework.Threading;
using MailChimp.Net;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MailChimp;

namespace UniversalMigrator.Common.MailChimp.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> UserAuthenticationAsync(string UserName, string Password, CancellationToken Token)
    {
        return null;
    }

    public static async Task<ApiClient> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient ret = null;

        var Glb = GlobalApplications.UniversalMigrator;
        var App = Glb.ForShard(Shard);

        // When the global application has nothing for this shard, no login is attempted and the
        // method returns null.
        if (App is not null)
        {
            Logger.BotClickerAuthentication_Launched();

            var Service = new AuthenticationQueue(Logger, Glb.Applications);

            await Service.TryStartHostAsync().DefaultAwait();

            Task<ApiClient?> CompleteTask;
            try
            {
                await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();

                var DelayTask = SafeDelay.DelayAsync(Delay, Token);

                CompleteTask = Task.Run(() => Service.AcceptOneAsync());

                // Whichever task finishes first ends the wait. The finally block stops the host
                // even if the login request or the wait throws, and the callback result is read
                // only after that.
                await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
            }
            finally
            {
                await Service.StopHostAsync().DefaultAwait();
            }

            ret = await CompleteTask.DefaultAwait();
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
                var ApiClient = new ApiClient(Shard.AuthHost.HostName, AccessToken);

                // The info call checks the token. Any exception, a rejected token included, is
                // logged and leaves the result null.
                if (await ApiClient.Api.GetInfoAsync().DefaultAwait() is not null)
                {
                    ret = ApiClient;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        return ret;
    }
}
