/*
 * Authenticates with API clients already set in the options. Each configured client is enumerated
 * as a context and then returned unchanged as the authenticated client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Keap;

namespace UniversalMigrator.Extract.Keap.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    public required Authorization_ApiClients<ApiClient>? Authorization_ApiClients { protected get; init; }

    /// <summary>
    /// The configured values go through WithGracefulCancellation with the token before they become
    /// the async context sequence.
    /// </summary>
    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();

    /// <summary>
    /// The context is already the client, so no further call is made.
    /// </summary>
    protected override async Task<ApiClient?> GetClientAsync(ApiClient? Context, CancellationToken Token) => Context;
}
