using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;

namespace UniversalMigrator.Extract.Quickbooks.Agents
{
  /// <summary>
  /// Each configured API client acts as its own context, so no further sign-in happens here.
  /// </summary>
  internal class ApiClientAuthenticationAgent
    : AuthenticationAgentBase<
      ApiClient, //override GetContextsAsync => use existing context for client retrieval
      ApiClient,
      Include_All, //don't filter any source based on authentication status
      NoAgentArgs>
  {
    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    //get the list of API clients (realm)
    protected override System.Collections.Generic.IAsyncEnumerable<ApiClient> GetContextsAsync(System.Threading.CancellationToken Token) => 
      this.Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    //get the actual API client (no-op)
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, System.Threading.CancellationToken Token) => Context;
  }
}
