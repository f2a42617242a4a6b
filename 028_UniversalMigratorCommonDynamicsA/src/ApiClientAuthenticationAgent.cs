/*
 * Passes preconfigured API clients straight through the authentication agent. GetContextsAsync
 * yields each stored client as a context, and GetClientAsync returns that context unchanged, so no
 * connection work happens here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.Dynamics.Agents;

using Connectivity.Dynamics;
using Connectivity.DynamicsBase;
using UniversalMigrator.Agents;

public class ApiClientAuthenticationAgent
    : AuthenticationAgentBase<ApiClient, ApiClient, Include_All, NoAgentArgs>
{

    public required Authorization_ApiClients<ApiClient> Authorization_ApiClients { protected get; init; }

    protected override IAsyncEnumerable<ApiClient> GetContextsAsync(CancellationToken Token) =>

        this.Authorization_ApiClients
        .TryGetValues()
            .WithGracefulCancellation(Token)
            .ToAsyncEnumerable();

    protected override async Task<ApiClient> GetClientAsync(ApiClient Context, CancellationToken Token)
    {

        // The context and client types are both ApiClient, so the context is already the finished
        // client.
        return Context;

    }

}
