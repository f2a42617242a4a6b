using Graph = Microsoft.Graph.Models;
using UMAgent = UniversalMigrator.Agents;
using UMCommonAgent = UniversalMigrator.Common.Graph.Agents;
using UMConnectGraph = UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

#region Agent
/// <inheritdoc/>
/// <remarks/>
internal abstract class Return_Agent<
    TOptions>
    : UMAgent.AgentBase<TOptions, UMAgent.NoAgentArgs>
where TOptions : class
{
    /// <summary>
    /// Gets or inits the values for which apiClient Agents are using.
    /// </summary>
    /// <value>
    /// The values for which apiClient Agents are using.
    /// </value>
    public required UMCommonAgent.ApiClientInfoResults ApiClients
    {
        // Only derived agents can read the clients; callers may set them once, at construction,
        // and never read them back.
        protected get;
        init;
    }

    /// <summary>
    /// Invokes the inner implementation of an opening.
    /// </summary>
    /// <param name="Token">The token to cancel the operation with.</param>
    /// <returns>An asynchronous operation that returns the result of the invokation.</returns>
    protected sealed override IAsyncEnumerable<object> InvokeInternalAsync(CancellationToken Token)
    {
        // Only the default client is used; any other clients in the results are ignored here.
        UMConnectGraph.ApiClient? apiClient = ApiClients.DefaultClient;

        // With no default client the step yields an empty sequence instead of failing, so the
        // export simply returns nothing.
        IAsyncEnumerable<object> res = AsyncEnumerable.Empty<object>();
        if (apiClient is not null)
        {
            // The overload is only called with a non-null client, so implementations need not
            // check for null.
            res = InvokeInternalAsync(apiClient, Token);
        }
        return res;
    }

    /// <summary>
    /// Invokes the inner implementation of an opening.
    /// </summary>
    /// <param name="ApiClient">The client to invoke the operation with.</param>
    /// <param name="Token">The token to cancel the operation with.</param>
    /// <returns>An asynchronous operation that returns the result of the invokation.</returns>
    protected abstract IAsyncEnumerable<object> InvokeInternalAsync(UMConnectGraph.ApiClient ApiClient, CancellationToken Token);
}
#endregion
