/*
 * Gets an API client for a shard in one of two ways, and returns null when the shard has no
 * matching application. The browser path starts an authentication host, asks the UrlInvoker to
 * open the login, and waits for an accepted login or the delay. The token path wraps a given
 * access token into a client without any login.
 */
using Framework;

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cal;

namespace UniversalMigrator.Common.Cal.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Output = null;

		GlobalApplication Global = GlobalApplications.UniversalMigrator;
		Application Application = Global.ForShard(Shard);
		if(Application is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			AuthenticationQueue Service = new(Logger, Global.Applications);
			await Service.TryStartHostAsync();

			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(Application, UrlInvoker);

				Task DelayTask = SafeDelay.DelayAsync(Delay, Token);

				// Accept Key
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

				// Waits on the delay and the accept task together, so the delay bounds how long
				// the login may take.
				await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token);
			}
			finally
			{
				await Service.StopHostAsync();
			}

			// This task is awaited only after the host has been stopped, and AcceptOneAsync is
			// given no cancellation token.
			Output = await CompleteTask;
		}

		return Output;
	}

	public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token)
	{
		ApiClient? Output = null;

		Application? Application = GlobalApplications.UniversalMigrator.ForShard(Shard);
		if((Application is not null) && (Shard is not null) && (AccessToken.IsNotBlank()))
		{
			AuthResponseJson Auth = new()
			{
				Access_Token = AccessToken,
				Expires_At = DateTimeOffset.Now.AddDays(30)
			};

			ApiClientToken Token_ = ApiClientTokens.Create(Auth);
			Output = await ApiClient.FromAccessTokenAsync(Application, Token_, Token);
		}

		return Output;
	}
}
