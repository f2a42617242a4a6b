/*
 * Offers three ways to obtain an ApiClient, each returning null when no client results. The first
 * is a direct user-name and password OAuth login, the second a browser login accepted through an
 * AuthenticationQueue host, and the third an automated AuthenticationBrowser session. Both browser
 * flows race their login task against a delay and then await that login task for the result.
 */
using System.Net.Http;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> UserAuthenticationAsync(string UserName, string Password, CancellationToken Token)
	{
		ApiClient ret = null;
		// The login uses the UniversalMigrator applications with the localhost redirect URI. A
		// null result skips the token exchange, and the method returns null.
		OAuthLoginResult? oAuthLoginResult = await Authentication.LoginAsync(HttpRequestMessageSenders.SendUsingHttpClient((HttpClient?)null), UserName, Password, GlobalApplications.UniversalMigrator.Applications, Connectivity.NetDocuments.ApplicationRedirectUris.LocalhostSlash, Token).DefaultAwait();
		if (oAuthLoginResult != null)
		{
			ret = await ApiClient.FromTokenAsync(oAuthLoginResult.Application, oAuthLoginResult.Grant, Token).DefaultAwait();
		}
		return ret;
	}

	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient ret = null;
		// With no UniversalMigrator application for the shard, the method returns null without
		// starting any host.
		Application application = GlobalApplications.UniversalMigrator.ForShard(Shard);
		if (application != null)
		{
			ILoggerExtensions.BotClickerAuthentication_Launched(Logger);
			AuthenticationQueue Service = new AuthenticationQueue();
			// The host is started before the login request so the queue can accept the completed
			// login. The finally block stops it whether the request succeeds or throws.
			await Service.TryStartHostAsync().DefaultAwait();
			Task<ApiClient> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(application, UrlInvoker).DefaultAwait();
				Task Timeout = SafeDelay.DelayAsync(Delay, Token);
				CompleteTask = Task.Run(() => Service.AcceptOneAsync());
				// Returns when either the delay elapses or a login is accepted, whichever comes
				// first.
				await new Task[2] { Timeout, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
			}
			finally
			{
				await Service.StopHostAsync().DefaultAwait();
			}
			// The login result is awaited only after the host has been stopped.
			ret = await CompleteTask.DefaultAwait();
		}
		return ret;
	}

	public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger Logger, Shard Shard, string BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient ret = null;
		if (Shard != null)
		{
			ILoggerExtensions.BotClickerAuthentication_Launched(Logger);
			using SafeCancellationTokenSource CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);
			AuthenticationBrowser Service = new AuthenticationBrowser
			{
				Shard = Shard,
				BrowserProfilePath = BrowserProfilePath
			};
			Task Timeout = SafeDelay.DelayAsync(Delay, CTS.Token);
			Task<ApiClient> CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
			await new Task[2] { Timeout, CompleteTask }.WhenAnyAsync(CTS.Token).DefaultAwait();
			// Cancelling after the race stops whichever task is still running before the browser
			// task's result is awaited. For example, it stops the delay once the browser has
			// produced a client.
			await CTS.CancelAsync().DefaultAwait();
			ret = await CompleteTask.DefaultAwait();
		}
		return ret;
	}
}
