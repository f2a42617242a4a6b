/*
 * Builds an ApiClient for a ZenleVik shard in one of three ways: an interactive browser login, a
 * refresh token, or a bare access token. The ReadOnly and ReadWrite wrappers only choose which
 * GlobalApplication set goes to the general methods, which resolve the shard's application through
 * ForShard. The browser path starts an AuthenticationQueue host, requests a login through the
 * UrlInvoker, races accepting one login against a delay, and stops the host before reading the
 * result.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using Framework;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.ZenleVik.Agents;

public static class AuthenticationAgentHelpers
{
	public static Task<ApiClient> ReadOnlyBrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		return BrowserAuthenticationAsync(Logger, Shard, GlobalApplications.ReadOnly, UrlInvoker, Delay, Token);
	}

	/// <summary>
	/// There's no reason to use this unless you need write access to the data in ZenleVik.
	/// </summary>
	public static Task<ApiClient> ReadWriteBrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		return BrowserAuthenticationAsync(Logger, Shard, GlobalApplications.UniversalMigrator, UrlInvoker, Delay, Token);
	}

	/// <summary>
	/// Returns null without starting a host when Apps is null or has no application for the shard.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, GlobalApplication? Apps, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Client = null;

		if (Apps is not null)
		{
			var App = Apps.ForShard(Shard);

			if (App is not null)
			{
				Logger.BotClickerAuthentication_Launched();
				var Service = new AuthenticationQueue(Logger, Apps.Applications);
				// Started outside the try, so the finally's StopHostAsync runs only once the start
				// has returned without throwing.
				await Service.TryStartHostAsync().DefaultAwait();
				Task<ApiClient?> CompleteTask;
				try
				{
					await Service.RequestLoginAsync(App, UrlInvoker).DefaultAwait();

					Task DelayTask = SafeDelay.DelayAsync(Delay, Token);
					// The accept runs on the thread pool so the race can begin at once; the delay
					// caps the wait and Token can end it early.
					CompleteTask = Task.Run(() => Service.AcceptOneAsync());
					await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();

				}
				finally
				{
					// The host is stopped before the result is read, including when the delay won or the wait is cancelled.
					await Service.StopHostAsync().DefaultAwait();
				}

				// Awaited whichever task won, so an exception from AcceptOneAsync surfaces here,
				// after the host has stopped.
				Client = await CompleteTask.DefaultAwait();
			}
		}

		return Client;
	}

	public static Task<ApiClient> ReadOnlyRefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, String RefreshToken, CancellationToken Token)
	{
		return RefreshTokenAuthenticationAsync(Logger, GlobalApplications.ReadOnly, Shard, RefreshToken, Token);
	}

	/// <summary>
	/// There's no reason to use this unless you need write access to the data in ZenleVik.
	/// </summary>
	public static Task<ApiClient> ReadWriteRefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, String RefreshToken, CancellationToken Token)
	{
		return RefreshTokenAuthenticationAsync(Logger, GlobalApplications.UniversalMigrator, Shard, RefreshToken, Token);
	}

	public static async Task<ApiClient?> RefreshTokenAuthenticationAsync(ILogger Logger, GlobalApplication? GlobalApplication, Shard Shard, String RefreshToken, CancellationToken Token)
	{
		// A null GlobalApplication, or one with no entry for this shard, sends a null application
		// to FromRefreshTokenAsync.
		return await ApiClient.FromRefreshTokenAsync(GlobalApplication?.ForShard(Shard), Shard, RefreshToken, Token).DefaultAwait();
	}

	public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, String AccessToken, CancellationToken Token)
	{
		// No application is attached, so only the access token identifies the client.
		return await ApiClient.FromAccessTokenAsync((Application?)null, Shard, AccessToken, Token).DefaultAwait();
	}
}
