using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;

namespace UniversalMigrator.Common.CosmoLex.Agents;

public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// Signs in with a user name and password on the shard; null when the sign-in fails.
	/// </summary>
	public static async Task<ApiClient?> UserAuthenticationAsync(string UserName, string Password, Shard Shard, CancellationToken Token)
		=> await ApiClient.FromPasswordAsync(UserName, Password, Shard, Token).DefaultAwait();

	/// <summary>
	/// Opens a browser sign-in on the shard and waits for it, for at most Delay. A null Shard skips
	/// the browser and returns null.
	/// </summary>
	public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger Logger, Shard? Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Result = null;

		if (Shard is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

			var Service = new AuthenticationBrowser()
			{
				Shard = Shard,
				BrowserProfilePath = BrowserProfilePath,
			};

			var DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
			var ServiceTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
			// Whichever ends first, the time allowed or the sign-in, ends the wait; cancelling then
			// closes the browser that may still be waiting.
			await new Task[] { DelayTask, ServiceTask }.WhenAnyAsync(CTS.Token).DefaultAwait();
			await CTS.CancelAsync().DefaultAwait();

			Result = await ServiceTask.DefaultAwait();
		}

		return Result;
	}
}
