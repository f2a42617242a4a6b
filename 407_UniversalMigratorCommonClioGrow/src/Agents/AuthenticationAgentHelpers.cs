/*
 * Builds a ClioGrow ApiClient, either directly from a session token or by opening an
 * AuthenticationBrowser and giving it up to a fixed delay to produce one.
 */
using Framework;
using System;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Agents;
public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient> SessionTokenAuthenticationAsync(ILogger Logger, Shard Shard, ApiClientToken AccessToken, CancellationToken Token)
	{
		return await ApiClient.FromSessionTokenAsync(Shard, AccessToken, Token).DefaultAwait();
	}

	public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? ret = null;

		// With no shard nothing is launched and null is returned.
		if (Shard is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource(Token);
			AuthenticationBrowser Service = new()
			{
				Shard = Shard,
				BrowserProfilePath = BrowserProfilePath,
			};

			var DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
			var AcceptTask = Task.Run(RequestUriToAccessToken);

			// Waits for whichever of the delay and the browser task finishes first.
			await new Task[] { DelayTask, AcceptTask }.WhenAnyAsync(CTS.Token).DefaultAwait();

			// Cancelling the linked source stops whichever task is still running, so the browser
			// does not outlive the delay.
			await CTS.CancelAsync().DefaultAwait(ConfigureAwaitOptions.None);

			// Awaiting the accept task yields the client if it finished, or whatever it produced
			// after cancellation when the delay won.
			ret = await AcceptTask.DefaultAwait();

			Task<ApiClient?> RequestUriToAccessToken()
			{
				return Service.AcceptOneAsync(CTS.Token);
			}
		}

		return ret;
	}
}
