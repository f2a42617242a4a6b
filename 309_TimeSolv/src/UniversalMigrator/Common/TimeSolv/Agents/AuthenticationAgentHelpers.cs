/*
 * Produces an authenticated API client for a shard, either through a browser sign-in round trip or
 * from an existing access token. Both paths return null rather than a client when the shard or
 * token gives nothing to sign in with.
 */
using Framework;
using Framework.Authentication.Proxy.Queue;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using Task = System.Threading.Tasks.Task;

namespace UniversalMigrator.Common.TimeSolv.Agents;

public static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> BrowserAuthenticationAsync(Framework.ILogger   Logger,
																	Shard          Shard,
																	UrlInvoker     UrlInvoker,
																	TimeSpan       Delay,
																	CancellationToken Token)
	{
		ApiClient? ret = null;

		// Only a shard with a registered application can sign in. Otherwise null is returned and
		// no host is started.
		var clients = GlobalApplications.UniversalMigrator;
		if(clients.ForShard(Shard) is { } app)
		{
			Logger.BotClickerAuthentication_Launched();
			var service = new AuthenticationQueue(Logger, clients.Applications);
			await service.TryStartHostAsync();
			Task<ApiClient?> CompleteTask;
			try
			{
				await service.RequestLoginAsync(app, UrlInvoker);
				// The login is raced against the delay, and whichever finishes first ends the
				// wait. The finally block stops the host before the accept task's result is
				// awaited, including when the wait is cancelled.
				var timerTask   = SafeDelay.DelayAsync(Delay, Token);
				CompleteTask = Task.Run(() => service.AcceptOneAsync());
				await TaskExtensions_WhenAnyAsync.WhenAnyAsync([timerTask, CompleteTask], Token);
			}
			finally
			{
				await service.StopHostAsync().ConfigureAwait(false);
			}
			ret = await CompleteTask;
		}
		
		return ret;
	}

	public static async Task<ApiClient?> AccessTokenAuthenticationAsync(Framework.ILogger Logger, 
																		Shard              Shard,
																		string             AccessToken,
																		CancellationToken  Token)
	{
		ApiClient? ret = null;
		if(Shard is { } && AccessToken.IsNotBlank())
		{
			try
			{
				// The token is checked by fetching the current user, and only a non-null reply
				// makes this client the result. Any exception is logged and leaves the result
				// null.
				var ApiClient = new ApiClient(Shard, AccessToken);
				if(await ApiClient.Users.GetCurrentUserAsync() is { } json)
				{
					ret = ApiClient;
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
			}
		}

		return ret;
	}
}
