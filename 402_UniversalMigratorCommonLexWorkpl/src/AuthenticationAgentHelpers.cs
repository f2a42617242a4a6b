/*
 * Holds the static entry points that the authentication agents call to obtain an ApiClient. The
 * token and user variants wrap the matching ApiClient factory methods. The browser variant races
 * an interactive login against a time limit.
 */
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Common.LexWorkplace.Agents;

internal static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, String BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient ret = default;
		Logger.BotClickerAuthentication_Launched();
		using SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

		{
			AuthenticationBrowser Service = new AuthenticationBrowser
			{
				Shard = Shard,
				BrowserProfilePath = BrowserProfilePath,
			};
			var taskDelay = SafeDelay.DelayAsync(Delay, CTS.Token);
			var taskRun = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
			// The wait ends when either the delay or the browser login finishes first; both tasks
			// share CTS, so cancelling it next stops whichever is still running.
			await new Task[] { taskDelay, taskRun }.WhenAnyAsync(CTS.Token);

			await CTS.CancelAsync();

			// The result always comes from the browser task, so when the delay wins, what this
			// returns depends on how AcceptOneAsync responds to cancellation.
			ret = await taskRun;
		}

		return ret;
	}

	public static async Task<ApiClient> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, String AccessToken, CancellationToken Token = default) =>
		await ApiClient.FromAccessTokenAsync(Shard, AccessToken, Token);

	public static async Task<ApiClient> RefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, String RefreshToken, CancellationToken Token = default) =>
		await ApiClient.FromRefreshTokenAsync(Shard, RefreshToken, Token);

	public static async Task<ApiClient> UserAuthenticationAsync(ILogger Logger, Shard Shard, String UserName, String Password, CancellationToken Token = default) =>
		await ApiClient.FromUserAsync(Shard, UserName, Password, Token);
}
