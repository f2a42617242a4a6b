/*
 * Gets an Egnyte ApiClient from a browser-based sign-in that races against a time limit; one
 * linked cancellation source lets the caller's token, the limit or completion stop both tasks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Framework;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Common.Egnyte.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Client = null;
		Logger.BotClickerAuthentication_Launched();
		using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);
		var Service = new AuthenticationBrowser
		{
			BrowserProfilePath = BrowserProfilePath,
		};
		var DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
		var AcceptTask = Task.Run
		(
			() => Service.AcceptOneAsync(CTS.Token)
		);
		await new Task[]
		{
			DelayTask,
			AcceptTask,
		}
		.WhenAnyAsync(CTS.Token)
		.DefaultAwait();
		// Cancelling after the first task finishes stops the other, so a lapsed delay ends a
		// pending accept.
		await CTS.CancelAsync().DefaultAwait(ConfigureAwaitOptions.None);
		// The accept task's own outcome reaches the caller.
		Client = await AcceptTask.DefaultAwait();
		return Client;
	}
}
