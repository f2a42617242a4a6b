/*
 * Extension methods on the logger that produce a signed-in API client for a shard, or null when
 * the shard has no application. The browser path starts the local sign-in host, asks it to open a
 * login through UrlInvoker, then races a delay against accepting one callback. The host is stopped
 * whether that race ends or throws, and the accept task's result is returned.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Zoho.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<Connectivity.Zoho.ApiClient?> BrowserAuthenticationAsync(this Framework.ILogger Logger, Connectivity.Zoho.Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		Connectivity.Zoho.GlobalApplication App = Zoho.GlobalApplications.UniversalMigrator;
		if (App.ForShard(Shard) is { } UserApplication)
		{
			Logger.BotClickerAuthentication_Launched();

			// The queue is given every shard's application, so the callback can be matched by the
			// application key in its state.
			AuthenticationQueue Service = new(Logger, App.Applications);
			await Service.TryStartHostAsync();
			Task<Connectivity.Zoho.ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(UserApplication, UrlInvoker);

				Task Expiration = Delay.DelayAsync(Token);
				// Runs on the thread pool with no token, so cancelling Token ends only the wait
				// below, not the accept itself.
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(true), CancellationToken.None);

				await new Task[] { Expiration, CompleteTask }.WhenAnyAsync(Token);
			}
			catch
			{
				await Service.StopHostAsync();
				throw;
			}
			await Service.StopHostAsync();

			return await CompleteTask;
		}

		return default;
	}

	public static async Task<Connectivity.Zoho.ApiClient?> AccessTokenAuthenticationAsync(this Framework.ILogger Logger, Connectivity.Zoho.Shard Shard, string AccessToken, CancellationToken Token)
	{
		// A blank access token gives null, just as a shard without an application does.
		if (Zoho.GlobalApplications.UniversalMigrator.ForShard(Shard) is { } UserApplication && AccessToken.IsNotBlank())
		{
			Connectivity.Zoho.ApiClientToken? Code = default;

			return await Connectivity.Zoho.ApiClient.FromAccessTokenAsync(UserApplication, Code, Token);
		}

		return default;
	}
}
