using System.Collections.Immutable;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Wix;

namespace UniversalMigrator.Extract.Wix.Agents;

/// <summary>
/// Turns a browser sign-in into a signed-in client.
/// </summary>
internal static class AuthenticationAgentHelpers
{
	/// <summary>
	/// The applications registered with the service; this repository holds none, so no shard has
	/// one and a browser sign-in gives no client.
	/// </summary>
	public static ImmutableArray<Application> Applications { get; } = [];

	/// <summary>
	/// Opens the authorization page of the shard's first application and waits for its callback;
	/// null when the shard has no application or the delay runs out first.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker? UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Result = null;

		var Apps = Applications.Where(x => x.Shard == Shard).ToList();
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
