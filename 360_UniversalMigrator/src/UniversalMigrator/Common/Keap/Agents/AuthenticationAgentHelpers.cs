using System;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Keap;

namespace UniversalMigrator.Common.Keap.Agents;

/// <summary>
/// Helpers that turn one kind of credential into a signed-in client. Each returns null when the
/// sign-in fails or does not happen.
/// </summary>
public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// Opens the authorization page of the shard's first application and waits for its callback;
	/// null when the shard has no application or the delay runs out first.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker? UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Result = null;

		var Apps = GlobalApplications.ForShard(Shard);
		if (Apps.FirstOrDefault() is { } App)
		{
			Logger.BotClickerAuthentication_Launched();

			AuthenticationQueue Service = new(Logger, Apps);

			// The host must be listening before the page opens, because the callback arrives
			// through it.
			await Service.TryStartHostAsync().DefaultAwait();
			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(App, UrlInvoker!).DefaultAwait();

				var Delaying = SafeDelay.DelayAsync(Delay, Token);
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

				// Whichever ends first, the sign-in or the delay, ends the wait; stopping the host
				// then lets an unfinished wait return null.
				await new Task[] { Delaying, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
			}
			finally
			{
				await Service.StopHostAsync().DefaultAwait();
			}

			Result = await CompleteTask.DefaultAwait();
		}

		return Result;
	}
}
