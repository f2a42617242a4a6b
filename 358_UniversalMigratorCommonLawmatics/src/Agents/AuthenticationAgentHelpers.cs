/*
 * Two ways to get an API client for a shard: a browser login answered through a temporary local
 * host, or an access token already in hand. Both return null when the shard has no matching
 * application.
 */
using Framework;
using System.Threading.Tasks;
using System.Threading;
using UniversalMigrator.Connectivity.Lawmatics;
using System;
using System.Net.Http;
using OAuthProxy;
using Framework.Authentication.Proxy.Local;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Result = null;

		var App = GlobalApplications.UniversalMigrator;

		Application? CurrentApplication = App.ForShard(Shard);

		if (CurrentApplication is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			var Service = new AuthenticationQueue(Logger, App.Applications);

			// The host must be running before the login is requested, so it can receive the
			// callback.
			await Service.TryStartHostAsync();
			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(CurrentApplication, UrlInvoker);

				// The delay acts as the timeout; the race below ends on whichever finishes first,
				// the delay or the first accepted login on the thread pool.
				var TimeoutTask = SafeDelay.DelayAsync(Delay, Token);

				CompleteTask = Task.Run(() => Service.AcceptOneAsync());

				await new Task[] {
						TimeoutTask,
						CompleteTask,
					}.WhenAnyAsync(Token);
			}
			finally
			{
				// Runs whether the login succeeds, times out or throws, so the host never outlives
				// this call.
				await Service.StopHostAsync();
			}

			// The client is read from the login task, not from the race, and only after the host
			// has stopped.
			Result = await CompleteTask;
		}

		return Result;
	}

	public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token)
	{
		ApiClient? Result = null;

		Application? CurrentApplication = GlobalApplications.UniversalMigrator.ForShard(Shard);

		// Returns null without any request when the application, the shard or the token is
		// missing.
		if (
				(CurrentApplication is not null) &&
				(Shard is not null) && 
				AccessToken.IsNotBlank()
			)
		{
			// Wraps the bare token in an authorization response, the form FromAccessTokenAsync
			// takes.
			var Response = new AuthorizationResponseJson()
			{
				Access_Token = AccessToken
			};

			Result = await ApiClient.FromAccessTokenAsync(CurrentApplication, Response, Token);
		}

		return Result;
	}
}
