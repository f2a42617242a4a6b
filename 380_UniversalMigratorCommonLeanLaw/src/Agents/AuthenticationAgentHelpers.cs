/*
 * Runs a browser login and waits for whichever finishes first: the browser producing an ApiClient
 * or the Delay running out. The loser is then cancelled.
 */
using System;
using Framework;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeanLaw;

namespace UniversalMigrator.Common.LeanLaw.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		Logger.BotClickerAuthentication_Launched();

		// A linked source lets this method cancel both the delay and the browser without
		// cancelling the caller's Token.
		using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

		var Service = new AuthenticationBrowser()
		{
			Shard = Shard,
			BrowserProfilePath = BrowserProfilePath,
		};

		var NeverDetected = SafeDelay.DelayAsync(Delay, CTS.Token);
		var ClientTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

		await new Task[]
		{
			NeverDetected,
			ClientTask,
		}
		.WhenAnyAsync(CTS.Token)
		.DefaultAwait();

		// Cancelling here stops whichever task is still running. If the delay finished first, this
		// ends the browser wait.
		await CTS.CancelAsync().DefaultAwait();

		// The caller gets the browser task's outcome, so a timeout shows up as whatever
		// AcceptOneAsync does on cancellation.
		return await ClientTask.DefaultAwait();
	}
}
