/*
 * Turns credentials into Vimeo ApiClients in four ways: an access token, a session cookie, a
 * browser login served by an AuthenticationQueue host, or a browser that harvests the session
 * cookie. The token and cookie paths catch every exception, log it when a logger is given, and
 * return null, so callers see failure as a null client. Both browser paths race the login against
 * a delay, then take whatever result the login task produced.
 */
using App.Strings;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Vimeo;

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Vimeo.Agents
{
	public static class AuthenticationAgentHelpers
	{
		public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger? Logger,
													   Shard Shard,
													   UrlInvoker UrlInvoker,
													   TimeSpan Delay,
													   CancellationToken Token)
		{
			ApiClient? ret = null;

			GlobalApplication globalApplication = GlobalApplications.UniversalMigrator;
			var App = globalApplication.ForShard(Shard);

			// A shard with no application for this registration yields null without starting the
			// host.
			if(App is not null)
			{
				Logger.BotClickerAuthentication_Launched();

				var Service = new AuthenticationQueue(globalApplication.Applications);
				
				_ = await Service.TryStartHostAsync();
				Task<ApiClient?> CompleteTask;
				try
				{
					await Service.RequestLoginAsync(App, UrlInvoker);

					var DelayTask = SafeDelay.DelayAsync(Delay, Token);
					CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

					// Waits for whichever finishes first, the login or the Delay timeout; the
					// login result is awaited only after the host has been stopped.
					_ = await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token);
				}
				finally
				{
					// Stopping in finally keeps the host from outliving the attempt, even when the
					// request or the wait throws.
					await Service.StopHostAsync();
				}

				ret = await CompleteTask;
			}
			return ret;
		}

		public static Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger? Logger,
																		Application Application,
																		Shard Shard,
																		string AccessToken,
																		CancellationToken Token)
		{
			var tokens = ApiClientTokens.FromAccessToken(AccessToken);

			return AccessTokenAuthenticationAsync(Logger, Application, Shard, tokens, Token);
		}
		public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger? Logger,
																		Application Application,
																		Shard Shard,
																		AuthApiClientToken AccessToken,
																		CancellationToken Token)
		{
			ApiClient? ret = null;

			try
			{
				ret = await ApiClient.FromApiClientTokenAsync(Application, Shard, AccessToken, Token);
			}
			catch (Exception ex)
			{
				Logger?.Error(ex);
			}

			return ret;
		}

		public static async Task<ApiClient?> SessionTokenAuthenticationAsync(ILogger? Logger,
																	Shard Shard,
																	string? SessionCookie,
																	CancellationToken Token)
		{
			ApiClient? ret = null;

			// A null or blank cookie returns null without contacting the service.
			if (SessionCookie.IsNotBlank())
			{
				var tokens = new SessionApiClientToken
				{
					SessionCookie = SessionCookie!,
					AccessToken = StringTable.GetString20(),

				};

				ret = await SessionTokenAuthenticationAsync(Logger, Shard, tokens, Token);
			}

			return ret;
		}
		public static async Task<ApiClient?> SessionTokenAuthenticationAsync(ILogger? Logger,
																							   Shard Shard,
																							   SessionApiClientToken AccessToken,
																							   CancellationToken Token)
		{
			ApiClient? ret = null;

			try
			{
				ret = await ApiClient.FromSessionTokenAsync(Shard, AccessToken, Token);
			}
			catch (Exception ex)
			{
				Logger?.Error(ex);
			}

			return ret;
		}

		public static async Task<ApiClient?> BotClickerAuthenticationAsync(ILogger? Logger,
			   Shard Shard,
			   string? BrowserProfilePath,
			   TimeSpan Delay,
			   CancellationToken Token)
		{
			ApiClient? ret = null;

			if (Shard is not null)
			{
				Logger.BotClickerAuthentication_Launched();

				// Linked to the caller's token so the cancel below can stop both the delay and the
				// browser task without cancelling the caller.
				using var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]);

				var Service = new AuthenticationBrowser()
				{
					Shard = Shard,
					BrowserProfilePath =  BrowserProfilePath
				};

				var DelayTask = SafeDelay.DelayAsync(Delay, CTS.Token);
				var CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));

				_ = await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(CTS.Token);
				// Cancelling after the first finisher ends whichever task is still running, for
				// example the browser when the delay elapses first.
				await CTS.CancelAsync();

				ret = await CompleteTask;
			}

			return ret;
		}
	}
}
