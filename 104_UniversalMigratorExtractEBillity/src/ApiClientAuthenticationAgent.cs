/*
 * Supplies API clients to the authentication agent base, treating each configured client as both
 * the context and the client itself. Contexts come from Authorization_ApiClients.TryGetValues, and
 * the enumeration is tied to the cancellation token through WithGracefulCancellation.
 */
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;
using UniversalMigrator.Common.EBillity.Agents;

namespace UniversalMigrator.Extract.EBillity.Agents;

internal class ApiClientAuthenticationAgent : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{
    #region Arguments

    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    #endregion
    #region Methods

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token)
        => Authorization_ApiClients.TryGetValues().WithGracefulCancellation(Token).ToAsyncEnumerable();
    /// <summary>
    /// No new client is built: the context passed in is returned unchanged as the client.
    /// </summary>
    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
        => Context;

    #endregion
}
