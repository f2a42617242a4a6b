/*
 * Offers two ways to get a verified API client for a shard. BrowserAuthenticationAsync starts a
 * local authentication host and requests a login for the shard's application. It then waits for
 * either the callback or the delay and stops the host before reading the result.
 * AccessTokenAuthenticationAsync builds a client from a token and keeps it only if fetching the
 * current user succeeds.
 */
using Box.Sdk.Gen.Schemas;
using Framework;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Common.Box.Agents {
	public static class AuthenticationAgentHelpers {

		public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token) {

			ApiClient? ret = default;

			var global = GlobalApplications.UniversalMigrator;

			if (global.ForShard(Shard) is { } App) {
				Logger.BotClickerAuthentication_Launched();

				var Service = new AuthenticationQueue(Logger, global.Applications);
				await Service.TryStartHostAsync();
				Task<ApiClient?> CompleteTask;
				try {
					await Service.RequestLoginAsync(App, UrlInvoker);

					var DelayTask = SafeDelay.DelayAsync(Delay, Token);

					CompleteTask = Task.Run((() => {
						return Service.AcceptOneAsync();
					}));

					// If RequestLoginAsync throws, the finally still stops the host and the
					// exception propagates, so CompleteTask is read only after it has been set.
					await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token);
				} finally {
					await Service.StopHostAsync();
				}

				ret = await CompleteTask;
			}

			return ret;
		}

		public static async Task<ApiClient?> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token) {

			ApiClient? ret = null;

			if (Shard is { } && AccessToken.IsNotBlank()) {
				// Any exception, such as a rejected token, is logged and yields null instead of
				// propagating.
				try {
					var TestClient = ApiClient.FromAccessToken(Shard, AccessToken);
					if (await UserEndpoint.GetCurrentUserAsync(TestClient.BoxClient.Users, Token) is UserFull User) {
						ret = TestClient;
					}
				} catch (Exception ex) {
					Logger.Error(ex);
				}
			}

			return ret;
		}

	}

}
