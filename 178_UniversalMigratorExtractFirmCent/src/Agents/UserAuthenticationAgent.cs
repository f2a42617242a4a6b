/*
 * Authentication agent that takes stored user accounts as its contexts. It logs each one in
 * against the configured shard with that account's username and password, and the ApiClient
 * returned by the login becomes the agent's client.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

using Authenticator = UniversalMigrator.Connectivity.FirmCentral.Authenticator;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class UserAuthenticationAgent :
    AuthenticationAgentBase<Authorization_UserAccount, ApiClient, Include_All, NoAgentArgs> {
  public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

  public required Authorization_Users Authorization_Users { protected get; init; }

  protected override IAsyncEnumerable<Authorization_UserAccount> GetContextsAsync(CancellationToken Token) =>
    this.Authorization_Users.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

  /// <summary>
  /// Starts a separate login for each account, and all of them use the same shard value.
  /// </summary>
  protected override Task<ApiClient> GetClientAsync(Authorization_UserAccount Context, CancellationToken Token) =>
    Authenticator.LoginAsync(this.Authorization_Shard.Value,
                             Context.UserName,
                             Context.Password);
}
