/*
 * Two ways of getting an ApiClient for a shard, and both return null instead of an exception when
 * no client is obtained. The session-token path wraps the factory call and swallows any exception
 * it raises. The browser path starts an AuthenticationBrowser that accepts one token and races it
 * against a delay. Both share a linked cancellation source, which is cancelled once either task
 * finishes.
 */
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Time59;

namespace UniversalMigrator.Common.Time59.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> SessionTokenAuthenticationAsync(ILogger Logger, Shard Shard, ApiClientToken SessionToken, CancellationToken Token)
	{
		ApiClient? ret = null;

		try
		{
			ret = await ApiClient.FromSessionTokenAsync(Shard, SessionToken, Token).DefaultAwait();
		}
		catch (Exception _exc) { _exc.Ignore(); }

		return ret;
	}

	public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, String BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? TimeSlipAPI = null;

		// A null shard skips the browser entirely and returns null.
		if (Shard is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			using SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

			AuthenticationBrowser Service = new() { Shard = Shard, BrowserProfilePath = BrowserProfilePath };

			Task Timer = SafeDelay.DelayAsync(Delay, CTS.Token);
			Task<ApiClient?> WaitForApiTokenFuture = Task.Run(WaitForToken);

			// Waits for the first of the timer and the token wait to finish. It also ends early if
			// the caller's token is cancelled, because the linked source carries that token.
			_ = await new Task[] { Timer, WaitForApiTokenFuture }.WhenAnyAsync(CTS.Token).DefaultAwait();

			// Cancelling signals whichever task is still running, the timer or the browser wait,
			// to stop before the token result is read.
			await CTS.CancelAsync().DefaultAwait();

			TimeSlipAPI = await WaitForApiTokenFuture.DefaultAwait();

			Task<ApiClient?> WaitForToken() => Service.AcceptOneAsync(CTS.Token);
		}

		return TimeSlipAPI;
	}
}
