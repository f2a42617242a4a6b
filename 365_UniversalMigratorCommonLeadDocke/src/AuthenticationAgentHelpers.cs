using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;

namespace UniversalMigrator.Common.LeadDocket.Agents;

/// <summary>
/// The sign-ins the authentication agents hand on to; each gives null when it does not succeed.
/// </summary>
public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// The access token is the account's API key.
	/// </summary>
	public static async Task<ApiClient> AccessTokenAuthenticationAsync(ILogger Logger, Shard Shard, string AccessToken, CancellationToken Token) =>
		await ApiClient.FromApiKeyAsync(Shard, AccessToken, Token).DefaultAwait();

	/// <summary>
	/// Opens the browser and waits until a signed-in page gives a client or the delay runs out.
	/// </summary>
	public static async Task<ApiClient> BotClickerAuthenticationAsync(ILogger Logger, Shard? Shard, string? BrowserProfilePath, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? ret = null;
		Logger.BotClickerAuthentication_Launched();
		using (var CTS = SafeCancellationTokenSources.CreateLinkedTokenSource([Token]))
		{
			var Service = new AuthenticationBrowser()
			{
				Shard = Shard,
				BrowserProfilePath = BrowserProfilePath,
			};
			var TimeoutTask = SafeDelay.DelayAsync(Delay, CTS.Token);
			var CompleteTask = Task.Run(() => Service.AcceptOneAsync(CTS.Token));
			await new[] { TimeoutTask, CompleteTask }.WhenAnyAsync(CTS.Token);
			// Stops whichever of the two is still running.
			await CTS.CancelAsync();
			ret = await CompleteTask.DefaultAwait();
		}
		return ret;
	}
}
