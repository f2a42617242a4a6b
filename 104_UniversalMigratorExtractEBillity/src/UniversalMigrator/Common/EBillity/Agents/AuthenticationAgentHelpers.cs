using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;

namespace UniversalMigrator.Common.EBillity.Agents
{
    /// <summary>
    /// Builds signed-in API clients for the sign-in agents; gives null instead of throwing when the
    /// sign-in does not succeed.
    /// </summary>
    public static class AuthenticationAgentHelpers
    {
        /// <summary>
        /// Opens the shard's sign-in page in an automated browser (keeping its profile in
        /// <paramref name="BrowserProfilePath"/>) and waits until a session is found or
        /// <paramref name="Delay"/> has passed; null when no shard is given or no session came.
        /// </summary>
        public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger? Logger, Shard Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
        {
            ApiClient? ret = null;

            if (Shard is not null)
            {
                Logger.BotClickerAuthentication_Launched();

                // The linked source lets the browser be cancelled when the delay ends, without
                // cancelling the caller's token.
                using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

                var Service = new AuthenticationBrowser
                {
                    Shard = Shard,
                    BrowserProfilePath = BrowserProfilePath,
                };

                var DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
                var CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

                _ = await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(CTS.Token).DefaultAwait();
                await CTS.CancelAsync().DefaultAwait();

                ret = await CompleteTask.DefaultAwait();
            }

            return ret;
        }
    }
}
