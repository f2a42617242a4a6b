using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawcus;

namespace UniversalMigrator.Extract.Lawcus.Agents;

/// <summary>
/// Signs each configured user account in on the configured shard; an account that cannot sign in
/// gives no client.
/// </summary>
internal class UserAuthenticationAgent : AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs>
{
	public required Authorization_Users Authorization_Users { protected get; init; }

	public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

	protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token)
		=> Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

	protected override Task<ApiClient?> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token)
		=> ApiClient.FromUserAsync(Context.UserName, Context.Password, Authorization_Shard.Value, Token);
}
