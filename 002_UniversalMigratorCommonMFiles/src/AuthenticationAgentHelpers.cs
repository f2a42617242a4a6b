using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MFiles;

namespace UniversalMigrator.Common.MFiles;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient> UserAuthenticationAsync(ILogger Logger, Shard Shard, string? UserName, string? Password, CancellationToken Token)
		=> (await ApiClient.FromUserAsync(Shard, UserName!, Password!, Token).DefaultAwait())!;

	/// <summary>
	/// Opens a browser sign-in and waits for it, for at most Delay. A null Shard skips the browser
	/// and returns null.
	/// </summary>
	public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? ret = default;

		if (Shard != null)
		{
			Logger.BotClickerAuthentication_Launched();

			// Linked to the caller's token, so cancelling here stops the delay and the browser
			// without cancelling the caller.
			using var cts = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

			var service = new AuthenticationBrowser()
			{
				Shard = Shard,
				BrowserProfilePath = BrowserProfilePath
			};

			var delayTask = SafeDelay.DelayAsync(Delay, cts.Token);
			var servicesTask = Task.Run(() => service.AcceptOneAsync(cts.Token));
			// Whichever finishes first, the timeout or the sign-in, ends the wait; the other is
			// cancelled.
			await new Task[] { delayTask, servicesTask }.WhenAnyAsync(cts.Token).DefaultAwait();
			await cts.CancelAsync().DefaultAwait();

			ret = await servicesTask.DefaultAwait();
		}

		return ret!;
	}
}
