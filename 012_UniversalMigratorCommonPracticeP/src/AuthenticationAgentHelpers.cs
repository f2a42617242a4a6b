using System.Net.Http;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// Opens the sign-in page and waits for its callback until <paramref name="Delay"/> has passed;
	/// null when no sign-in completed in time.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		var App = Applications.UniversalMigrator;

		Logger.BotClickerAuthentication_Launched();

		AuthenticationQueue Service = new(Logger, Shard, App);

		// The host must be listening before the page opens, because the callback arrives through it.
		await Service.TryStartHostAsync().DefaultAwait();
		Task<ApiClient?> CompleteTask;
		try
		{
			await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();

			var Delaying = SafeDelay.DelayAsync(Delay, Token);
			CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

			// Whichever ends first, the sign-in or the delay, ends the wait; stopping the host then lets
			// an unfinished wait return null.
			await new Task[] { Delaying, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
		}
		finally
		{
			await Service.StopHostAsync().DefaultAwait();
		}

		return await CompleteTask.DefaultAwait();
	}
}
