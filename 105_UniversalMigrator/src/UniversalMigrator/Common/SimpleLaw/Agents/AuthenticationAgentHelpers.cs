/*
 * Builds an API client for a shard in one of three ways: an interactive browser login answered
 * through a local authentication queue, a refresh token, or an access token. The read-only and
 * read-write wrappers pass the same global application, so each pair behaves the same.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;

namespace UniversalMigrator.Common.SimpleLaw.Agents;

public static class AuthenticationAgentHelpers
{
	public static Task<ApiClient> ReadOnlyBrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		return BrowserAuthenticationAsync(Logger, Shard, GlobalApplications.UniversalMigrator, UrlInvoker, Delay, Token);
	}

	public static Task<ApiClient> ReadWriteBrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		return BrowserAuthenticationAsync(Logger, Shard, GlobalApplications.UniversalMigrator, UrlInvoker, Delay, Token);
	}

	/// <summary>
	/// Returns null when Apps is null or has no application for the shard.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, GlobalApplication Apps, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? client = default;

		if (Apps is not null)
		{
			var app = Apps.ForShard(Shard);

			if (app is not null)
			{
				Logger.BotClickerAuthentication_Launched();
				AuthenticationQueue Service = new(Logger, Apps.Applications);

				// The host is started before the login is requested, and the finally block stops
				// it even if the request or the wait throws.
				await Service.TryStartHostAsync();
				Task<ApiClient?> CompleteTask;
				try
				{
					await Service.RequestLoginAsync(app, UrlInvoker);

					var FinalDelay = SafeDelay.DelayAsync(Delay, Token);
					// Accepting the callback runs on the thread pool and races the delay, so the
					// wait ends when either one finishes or when the token is cancelled.
					CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

					await new Task[] { FinalDelay, CompleteTask }.WhenAnyAsync(Token);
				}
				finally
				{
					await Service.StopHostAsync();
				}

				// The client always comes from the accept task, never from the delay, and that
				// task is awaited only after the host has stopped.
				client = await CompleteTask;
			}
		}

		return client;
	}




	public static Task<ApiClient?> ReadOnlyRefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, string RefreshToken, CancellationToken Token)
	{
		return RefreshTokenAuthenticationAsync(Logger, GlobalApplications.UniversalMigrator, Shard, RefreshToken, Token);
	}

	public static Task<ApiClient?> ReadWriteRefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, string RefreshToken, CancellationToken Token)
	{
		return RefreshTokenAuthenticationAsync(Logger, GlobalApplications.UniversalMigrator, Shard, RefreshToken, Token);
	}

	public static async Task<ApiClient?> RefreshTokenAuthenticationAsync(ILogger Logger, GlobalApplication GlobalApplication, Shard Shard, string RefreshToken, CancellationToken Token)
	{
		// A null GlobalApplication passes a null application to the client factory.
		return await ApiClient.FromRefreshTokenAsync(GlobalApplication?.ForShard(Shard), Shard, RefreshToken, Token);
	}




	public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token)
	{
		// Passes no application, only the shard and the access token.
		return await ApiClient.FromAccessTokenAsync((Application?)null, Shard, AccessToken, Token);
	}
}
