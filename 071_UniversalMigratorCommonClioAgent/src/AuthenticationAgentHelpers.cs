/*
 * Shared login routines that return a SQLite-cached API client or null. The access-token and
 * session-token paths wrap a raw string in a token object, build the client for the shard and
 * enable caching. They log failures instead of throwing. The two browser paths race a login task
 * against a delay, then stop the login machinery and take whatever the login produced.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Authentication.OAuth;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using Microsoft.Playwright;
using Framework;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Clio.Agents
{
    public static class AuthenticationAgentHelpers
    {
        /// <summary>
        /// Logs in through the shard's application in a hosted authentication queue. It returns
        /// null when no application exists for the shard.
        /// </summary>
        public static async Task<CachedApiClient> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
        {
            CachedApiClient? ret = null;

            var app = GlobalApplications.SolnoFen;
            var App = app.ForShard(Shard);
            if (App is not null)
            {
                Logger.BotClickerAuthentication_Launched();

                // The queue is built from every application the global app knows about, not only
                // the one for this shard.
                var Service = new AuthenticationQueue(app.Applications);

                // The host must be started before the login request. The finally block stops it
                // even if the request or the race throws.
                await Service.TryStartHostAsync()
                    .DefaultAwait();
                Task<CachedApiClient?> CompleteTask;
                try
                {
                    await Service.RequestLoginAsync(App, UrlInvoker)
                        .DefaultAwait()
                        ;

                    var TaskDelay = SafeDelay.DelayAsync(Delay, Token);
                    // The accept runs on the thread pool so that it can race the delay. The accept
                    // is started only after the login request has been sent.
                    CompleteTask = Task.Run(() => Service!.AcceptOneAsync(true));

                    // This wakes when either the delay ends or the login completes, whichever
                    // comes first. The login task is not cancelled here.
                    await new Task[] {
                            TaskDelay,
                            CompleteTask
                        }.WhenAnyAsync(Token)
                        .DefaultAwait()
                        ;
                }
                finally
                {
                    await Service.StopHostAsync()
                        .DefaultAwait()
                        ;
                }
                
                // This runs after the host has stopped. If the delay won the race, the result is
                // whatever the pending accept produces once the host is gone.
                ret = await CompleteTask.DefaultAwait();
            }
            
            // The declared return type is non-nullable, but null is returned when the shard has no
            // application.
            return ret!;
        }

        public static async Task<CachedApiClient> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, String AccessToken, CancellationToken Token)
        {
            CachedApiClient? ret = null;

            // A blank token skips the login entirely and returns null.
            if (AccessToken.IsNotBlank())
            {
                var AppToken = new AppAccessToken()
                {
                    AccessToken = AccessToken
                };

                ret = await AccessTokenAuthenticationAsync(Logger, Shard, AppToken, Token)
                    .DefaultAwait();
            }

            return ret!;
        }

        public static async Task<CachedApiClient> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, AppAccessToken AccessToken, CancellationToken Token)
        {
            CachedApiClient? ret = null;

            try
            {
                var Client = await ApiClient.FromAccessTokenAsync(Shard, AccessToken, Token)
                    .DefaultAwait();

                if (Client is not null)
                {
                    // The raw client is wrapped with SQLite caching. The cached wrapper is the
                    // value returned.
                    ret = await Client.UseSqliteAsync(null, null, true)
                        .DefaultAwait();
                }
            }
            catch (Exception E)
            {
                // The logger can be null, because AuthenticationBrowser passes null. Any failure
                // becomes a null result.
                Logger?.Error(E);
            }

            return ret!;
        }

        public static async Task<CachedApiClient> SessionTokenAuthenticationAsync(ILogger Logger, Shard Shard, String SessionId, CancellationToken Token)
        {
            CachedApiClient? ret = null;

            if (SessionId.IsNotBlank())
            {
                var SessionToken = new SessionAccessToken()
                {
                    SessionId = SessionId,
                    XsrfToken = Constants.XsrfToken,
                };

                ret = await SessionTokenAuthenticationAsync(Logger, Shard, SessionToken, Token)
                    .DefaultAwait();
            }

            return ret!;
        }

        public static async Task<CachedApiClient> SessionTokenAuthenticationAsync(ILogger Logger, Shard Shard, SessionAccessToken AccessToken, CancellationToken Token)
        {
            CachedApiClient? ret = null;

            try
            {
                var Client = await ApiClient.FromAccessTokenAsync(Shard, AccessToken, Token)
                    .DefaultAwait();

                if (Client is not null)
                {
                    ret = await Client.UseSqliteAsync(null, null, true)
                        .DefaultAwait();
                }
            }
            catch (Exception E)
            {
                Logger?.Error(E);
            }

            return ret!;
        }

        public static async Task<CachedApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, String BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
        {
            CachedApiClient? ret = null;

            if (Shard is not null)
            {
                Logger.BotClickerAuthentication_Launched();

                // The linked source lets this method stop the browser task without cancelling the
                // caller's token.
                using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

                var Service = new AuthenticationBrowser()
                {
                    Shard = Shard,
                    BrowserProfilePath = BrowserProfilePath,
                };

                var TaskDelay = SafeDelay.DelayAsync(Delay, CTS.Token);
                // Both the delay and the browser accept observe the linked token, so one cancel
                // stops whichever is still running.
                var CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

                await new Task[] {
                        TaskDelay,
                        CompleteTask
                    }.WhenAnyAsync(CTS.Token)
                    .DefaultAwait()
                    ;

                // Cancelling after the first task finishes shuts down the loser. For example, if
                // the delay elapses first, this cancel tells the browser accept to stop.
                await CTS.CancelAsync()
                    .DefaultAwait()
                    ;

                // This waits for the browser task to finish after cancellation and takes its
                // result, which may be null if no session was detected.
                ret = await CompleteTask.DefaultAwait();
            }

            return ret!;
        }
    }
}
