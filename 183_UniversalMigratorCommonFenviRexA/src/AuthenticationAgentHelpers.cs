using System.Net.Http;
using CYNOVIA.FenviRex;
using CYNOVIA.FenviRex.Authentication.OAuth;
using Framework;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Common.FenviRex.Agents;

/// <summary>
/// Helpers that turn one kind of credential into a signed-in client. Each returns null when the
/// sign-in fails or does not happen.
/// </summary>
public static class AuthenticationAgentHelpers
{
	/// <summary>
	/// Opens the authorization page of the shard's first application and waits for its callback;
	/// null when the shard has no application or the delay runs out first.
	/// </summary>
	public static async Task<ApiClient?> BrowserAuthenticationAsync(ILogger Logger, Shard Shard, UrlInvoker? UrlInvoker, TimeSpan Delay, CancellationToken Token)
	{
		ApiClient? Result = null;

		var Apps = GlobalApplications.ForShard(Shard);
		if (Apps.FirstOrDefault() is { } App)
		{
			Logger.BotClickerAuthentication_Launched();

			AuthenticationQueue Service = new(Logger, Apps);

			// The host must be listening before the page opens, because the callback arrives
			// through it.
			await Service.TryStartHostAsync().DefaultAwait();
			Task<ApiClient?> CompleteTask;
			try
			{
				await Service.RequestLoginAsync(App, UrlInvoker!).DefaultAwait();

				var Delaying = SafeDelay.DelayAsync(Delay, Token);
				CompleteTask = Task.Run(() => Service.AcceptOneAsync(true));

				// Whichever ends first, the sign-in or the delay, ends the wait; stopping the host
				// then lets an unfinished wait return null.
				await new Task[] { Delaying, CompleteTask }.WhenAnyAsync(Token).DefaultAwait();
			}
			finally
			{
				await Service.StopHostAsync().DefaultAwait();
			}

			Result = await CompleteTask.DefaultAwait();
		}

		return Result;
	}

	/// <summary>
	/// Exchanges the refresh token with each application of the shard in turn; the first client
	/// that signs in is returned. Failures are logged and give null.
	/// </summary>
	public static async Task<ApiClient?> RefreshTokenAuthenticationAsync(ILogger Logger, Shard Shard, string? RefreshToken, CancellationToken Token)
	{
		ApiClient? Result = null;

		foreach (var App in GlobalApplications.ForShard(Shard))
		{
			try
			{
				Result = await ApiClient.FromRefreshTokenAsync(App, RefreshToken!, Token).DefaultAwait();
			}
			catch (Exception E)
			{
				Logger?.Error(E);
			}

			if (Result is not null)
				break;
		}

		return Result;
	}

	/// <summary>
	/// Signs in with the user's name and password and grants access to the installation whose id
	/// is <paramref name="AccountId"/>; without a numeric account id the last installation offered
	/// is chosen.
	/// </summary>
	public static Task<ApiClient?> UserAuthenticationAsync(string? UserName, string? Password, string? AccountId, CancellationToken Token)
	{
		var Request = new OAuthLoginRequest
		{
			Applications = GlobalApplications.UniversalMigrator,
			UserName = UserName ?? "",
			Password = Password ?? "",
			Token = Token,
			SelectInstallation = long.TryParse(AccountId, out var Id) ? OAuthAuthenticationProvider.SelectInstallationById(Id) : null,
		};

		return OAuthAuthenticationProvider.GetApiClientAsync(Request);
	}
}
