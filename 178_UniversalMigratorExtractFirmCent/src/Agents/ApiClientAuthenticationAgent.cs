/*
 * Authentication agent that takes the API clients stored in Authorization_ApiClients as its
 * contexts and uses each one directly as its client, with no login step.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs> {
  public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

  protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>
    this.Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

  /// <summary>
  /// The context is already a client, so it is returned unchanged.
  /// </summary>
  protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token) => Context;
}
