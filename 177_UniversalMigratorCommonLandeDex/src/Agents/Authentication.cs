/*
 * Builds authenticated API clients for a shard, either by interactive browser login or from a
 * supplied access token. The browser path registers the shard's client application with a local
 * authentication queue, triggers the login through the URL invoker, and waits for one accepted
 * login or the delay, whichever comes first. The access-token agent treats each configured token
 * as a context and turns it into a client through the bearer path.
 */
using System.Net.Http;
using System.Threading.Channels;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LandeDex;

namespace UniversalMigrator.Common.LandeDex.Agents;

static class AuthenticationAgentHelpers
{
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? ret = null;
		ApiClientApplication? MyApp = ApiClientApplications.ForShard(Shard);
		AuthenticationEndpoint? LoginLocation = await AuthenticationEndpoint.FromShardAsync(Shard, Token).DefaultAwait();
		// Returns null without launching anything when the shard has no registered application or
		// no login endpoint can be resolved.
		if (MyApp is not null &&
		    Shard is not null &&
		    LoginLocation is not null)
		{
			Logger.BotClickerAuthentication_Launched();

			AuthenticationQueue Service = new AuthenticationQueue([MyApp]) { Shard = LoginLocation };
			await Service.TryStartHostAsync().DefaultAwait();
			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(MyApp, UrlInvoker).DefaultAwait(ConfigureAwaitOptions.None);

				Task DelayTask = Delay.DelayAsync(Token);
				// The accept loop runs on the thread pool so the delay can end the wait even if no
				// login ever arrives.
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(StopAfter: true));
				await new Task[] { DelayTask, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
			}
			finally
			{
				// Stopping the host in finally keeps it from outliving this call, including when
				// the login request or the wait throws or is cancelled.
				await Service.StopHostAsync().DefaultAwait(ConfigureAwaitOptions.None);
			}
			ret = await CompleteTask.DefaultAwait();
		}

		return ret;
	}

	public static async Task<ApiClient?> BearerAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token = default) =>
		await ApiClient.FromAccessTokenAsync(Shard, AccessToken, Token).DefaultAwait();
}

public class AccessTokenAuthenticationAgent : AuthenticationAgentBase<string, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_AccessTokens Authorization_AccessTokens { protected get; init; }
	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<string> GetContextsAsync(CancellationToken Token) =>
		Authorization_AccessTokens.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override Task<ApiClient?> GetClientAsync(string Context, CancellationToken Token) =>
		AuthenticationAgentHelpers.BearerAuthenticationAsync(AgentLogger, Authorization_Shard.Value, Context, Token);
}
