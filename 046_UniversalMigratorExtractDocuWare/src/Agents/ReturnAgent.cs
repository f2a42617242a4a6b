/*
 * Base for argument-free agents that work through the default DocuWare API client. The sealed
 * entry point calls the derived client overload only when a default client exists.
 */
using System.Collections.Immutable;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal abstract class ReturnAgent<TOptions> : AgentBase<TOptions, NoAgentArgs>
    where
    TOptions : class
{
    protected sealed override IAsyncEnumerable<object> InvokeInternalAsync(
        CancellationToken Token)
    {
        // With no default client, the agent yields an empty sequence instead of failing.
        var Result = AsyncEnumerable.Empty<object>();
        var DefaultClient = ApiClients.DefaultClient;
        if (DefaultClient is not null)
        {
            Result = InvokeInternalAsync(DefaultClient, Token);
        }

        return Result;
    }

    protected abstract IAsyncEnumerable<object> InvokeInternalAsync(
        Connectivity.DocuWare.ApiClient ApiClient,
        CancellationToken Token);

    public required Common.DocuWare.Agents.ApiClientInfoResults ApiClients { protected get; init; }
}
