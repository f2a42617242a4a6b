using Framework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Quickbooks.Agents
{
  /// <summary>
  /// The context type is object because no existing connection is looked up before the browser
  /// sign-in.
  /// </summary>
  internal class BrowserAuthenticationAgent
    : AuthenticationAgentBase<
      object,
      ApiClient, //final result of all (only) available context
      Include_All, //don't filter any source based on authentication status
      NoAgentArgs>
  {
    public required Authorization_Browser Authorization_Browser { protected get; init; }
    public required Authorization_Shard<Shard> Authorization_Shard { protected get; init; }

    //provide a dummy value to allow for the conversion
    protected override System.Collections.Generic.IAsyncEnumerable<object> GetContextsAsync(System.Threading.CancellationToken Token) =>
      new object[] { new object() }.ToAsyncEnumerable();

    //get the API client if possible, otherwise coerce the user into creating one using their web browser
    protected override async Task<ApiClient> GetClientAsync(object Context, System.Threading.CancellationToken Token) =>
      await AuthenticationAgentHelpers.BrowserAuthenticationAsync
      (
        this.AgentLogger,
        this.Authorization_Shard.Value,
        this.Authorization_Browser.UrlInvoker,
        this.Authorization_Browser.Delay ?? MigrationEngineOptionDefaults.Authorization_Browser_Delay,
        Token
      ).DefaultAwait();
  }
}
