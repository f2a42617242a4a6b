using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.HelloSign;

namespace UniversalMigrator.Common.HelloSign.Agents;

/// <summary>
/// Builds signed-in API clients for the sign-in agents; each gives null instead of throwing when the
/// sign-in does not succeed.
/// </summary>
public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// Opens the sign-in page of the shard's application and waits for its callback until
	/// <paramref name="Delay"/> has passed; null when the shard has no application or no sign-in
	/// completed in time.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger? Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Result = null;

		var GlobalApplication = GlobalApplications.UniversalMigrator;

		if (GlobalApplication.ForShard(Shard) is { } App)
		{
			Logger.BotClickerAuthentication_Launched();

			var Service = new AuthenticationQueue(GlobalApplication.Applications);

			// The host must be listening before the page opens, because the callback arrives through it.
			_ = await Service.TryStartHostAsync().DefaultAwait();
			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();

				var Delaying = SafeDelay.DelayAsync(Delay, Token);
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

				// Whichever ends first, the sign-in or the delay, ends the wait; stopping the host then lets
				// an unfinished wait return null.
				_ = await new Task[] { Delaying, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
			}
			finally
			{
				await Service.StopHostAsync().DefaultAwait();
			}

			Result = await CompleteTask.DefaultAwait();
		}

		return Result;
	}

	/// <summary>
	/// A client for the service token against the shard; null when the token is blank or the
	/// service does not accept it (any failure is logged).
	/// </summary>
	public static async Task<ApiClient?> ServiceTokenAuthenticationAsync(ILogger? Logger, Shard Shard, string ServiceToken, CancellationToken Token)
	{
		ApiClient? Result = null;

		try
		{
			Result = await ApiClient.FromServiceTokenAsync(Shard, ServiceToken, Token).DefaultAwait();
		}
		catch (Exception ex)
		{
			Logger?.Error(ex);
		}

		return Result;
	}
}
