/*
 * Obtains an ApiClient for a shard in one of three ways: a browser sign-in, a refresh token, or an
 * access token sent with no application. The browser path starts a local authentication host and
 * opens the sign-in URL. It waits for either the delay or one accepted callback, stops the host,
 * then returns the callback's result.
 */
using System.Threading.Tasks;
using Framework;
using Framework.Authentication.Proxy.Local;
using Framework.Authentication.Proxy.Queue;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using System.Net.Http;

namespace UniversalMigrator.Common.Google.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, GlobalApplication? Apps, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? ApiClient = null;
		// A null Apps, or no application for this shard, returns null without starting a host.
		if (Apps is not null && Apps.ForShard(Shard) is { } App)
		{
			Logger.BotClickerAuthentication_Launched();
			AuthenticationQueue Service = new(Logger, Apps.Applications);
			await Service.TryStartHostAsync();

			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(App, UrlInvoker);
				var WaitTask = SafeDelay.DelayAsync(Delay, Token);
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));
				// The host is stopped in the finally block even if the login request or the wait
				// throws.
				await new Task[] { WaitTask, CompleteTask }.WhenAnyAsync(Token);
			}
			finally
			{
				await Service.StopHostAsync();
			}

			// This line is reached only after the try block has assigned the task.
			ApiClient = await CompleteTask;
		}

		return ApiClient;
	}

	public static async Task<ApiClient?> RefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, GlobalApplication? GlobalApplication, string RefreshToken, CancellationToken Token)
	{
		Application? Application = GlobalApplication?.ForShard(Shard);
		return await ApiClient.FromRefreshTokenAsync(Application, Shard, RefreshToken, Token);
	}

	public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string? AccessToken, CancellationToken Token)
	{
		Application? Application = null;
		return await ApiClient.FromAccessTokenAsync(Application, Shard, AccessToken, Token);
	}
}
