/*
 * Obtains an ApiClient for a shard in one of three ways: with a user name and password, from an
 * existing session token, or through a browser window where the user signs in. The session-token
 * path never throws; errors are logged and null is returned. The browser path races the browser
 * sign-in against a cool-off delay, then cancels whichever is still running and returns what the
 * browser task produced.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> UserAuthenticationAsync(string UserName, string Password, Shard Shard, CancellationToken Token)
    {
        return await ApiClient.AuthenticateAsync(UserName, Password, Shard, Token).DefaultAwait();
    }

    public static async Task<ApiClient?> SessionTokenAuthenticationAsync(ILogger? Logger, Shard Shard, string SessionToken, CancellationToken Token)
    {
        ApiClient? ret = null;

        // A null shard or a blank token skips the call, and null is returned.
        if (Shard is not null && SessionToken.IsNotBlank())
        {
            try
            {
                ret = await ApiClient.FromSessionTokenAsync(Shard, SessionToken, Token).DefaultAwait();
            }
            catch (Exception ex)
            {
                // With no logger, the error is dropped and the caller only sees null.
                Logger?.Error(ex);
            }
        }
        return ret;
    }

    public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger? Logger, Shard? Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
    {
        ApiClient? ret = null;

        if (Shard is not null)
        {
            Logger.BotClickerAuthentication_Launched();

            // Linked to the caller's token, so cancelling from outside also stops both the delay
            // and the browser.
            using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);

            var Service = new AuthenticationBrowser() { Shard = Shard, BrowserProfilePath = BrowserProfilePath };
            var CoolOff = SafeDelay.DelayAsync(Delay, CTS.Token);
            var Authenticate = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

            await new Task[] { CoolOff, Authenticate }.WhenAnyAsync(CTS.Token).DefaultAwait();
            // Whichever finished first, this stops the other. For example, a two-minute Delay that
            // elapses before sign-in tells the browser to stop.
            await CTS.CancelAsync().DefaultAwait();

            ret = await Authenticate.DefaultAwait();
        }
        return ret;
    }
}
