/*
 * Provides two ways to obtain an ApiClient: directly from a user name and password, or by opening
 * an AuthenticationBrowser for the given shard and racing its login against a delay. In the
 * browser path both tasks share one linked cancellation source. Whichever task finishes first ends
 * the wait, the source is then cancelled, and the login task's outcome is returned.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Agents
{
    public static class AuthenticationAgentHelpers
    {
        public static async Task<ApiClient?> UserAuthenticationAsync(string? UserName, string? Password, Shard? Shard, CancellationToken Token)
        {
            return await ApiClient.FromEmailAsync(Shard, UserName, Password, Token).DefaultAwait();
        }

        public static async Task<ApiClient?> BotClickerAuthenticationAsync(Framework.ILogger Logger, Shard? Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
        {
            // With no shard there is nothing to open a browser against, so null is returned
            // without logging anything.
            if (Shard is { })
            {
                Logger.BotClickerAuthentication_Launched();

                using (var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token))
                {
                    var Service = new AuthenticationBrowser
                    {
                        Shard = Shard
                    };

                    Service.BrowserProfilePath = BrowserProfilePath;

                    var Timeout = Delay.DelayAsync(CTS.Token);
                    var Login = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

                    _ = await new Task[] { Timeout, Login }.WhenAnyAsync(CTS.Token).DefaultAwait();

                    // Cancelling after the race stops the delay or the login, whichever is still
                    // running, before the login task is awaited.
                    await CTS.CancelAsync().DefaultAwait();

                    var ApiClient = await Login.DefaultAwait();

                    return ApiClient;
                }
            }

            return null;
        }
    }
}
