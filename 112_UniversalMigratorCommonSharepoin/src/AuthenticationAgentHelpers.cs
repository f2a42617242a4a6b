/*
 * Runs an interactive browser sign-in and returns the SharePoint client it yields, or null, with
 * the wait bounded by a delay.
 */
#nullable enable
using System.Threading.Tasks;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Sharepoint.Agents;

public static class
AuthenticationAgentHelpers
{
	public static async
	global::System.Threading.Tasks.Task<
	Connectivity.Sharepoint.ApiClient?>
	BotClickerAuthenticationAsync
	(
		Framework.ILogger Logger,
		Connectivity.Sharepoint.Shard? Shard,
		string? BrowserProfilePath,
		global::System.TimeSpan Delay,
		global::System.Threading.CancellationToken Token
	)
	{
		Connectivity.Sharepoint.ApiClient? Value = null;

		// With no shard, no browser is launched and the result stays null.
		if (Shard is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			// The linked source lets this method stop both the delay and the browser wait once the
			// race ends, while still following the caller's cancellation.
			using var CTS = global::System
			.Threading
			.SafeCancellationTokenSources
			.CreateLinkedTokenSource([ Token ]);

			var Service = new
			AuthenticationBrowser()
			{
				BrowserProfilePath = BrowserProfilePath
			};

			// The delay and the browser run at the same time, and whichever finishes first ends
			// the WhenAnyAsync wait.
			var Delayed = global::System.Threading.Tasks.SafeDelay.DelayAsync(Delay, CTS.Token);

			var CompleteTask = global::System.Threading.Tasks.Task.Run(() =>
			Service.AcceptOneAsync(CTS.Token));

			await global::System.Threading.Tasks.TaskExtensions_WhenAnyAsync.WhenAnyAsync([ Delayed, CompleteTask ], CTS.Token)
			.DefaultAwait();

			// Cancelling here signals whichever task is still running to stop, so the await below
			// does not keep waiting on the browser past the delay.
			await CTS.CancelAsync().DefaultAwait();

			Value = await CompleteTask.DefaultAwait();
		}

		return Value;
	}
}
