/*
 * Turns stored user accounts into Leap API clients. Each account from
 * Authorization_Users.TryGetValues becomes a context. GetClientAsync then logs in with that
 * account's UserName and Password through ApiClient.AuthenticateAsync and returns the client it
 * gets back.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Leap;

namespace UniversalMigrator.Extract.Leap.Agents;

internal class UserAuthenticationAgent
	:
	AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Users Authorization_Users
	{
		protected get;
		init;
	}
	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
		=> Authorization_Users
			.TryGetValues()
			.WithGracefulCancellation(Token)
			.ToAsyncEnumerable();

	protected override async Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
		=> await ApiClient.AuthenticateAsync(Context.UserName, Context.Password);
}
