/*
 * Base for extractor agents that convert each queried item through the default API client in
 * ApiClients. The sealed two-argument ConvertItemAsync wraps that client in an AgentContext and
 * hands the item to the three-argument overload that subclasses implement. When no default client
 * is set, items convert to an empty sequence and view URLs come back null.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer.Agents;
using UniversalMigrator.Connectivity.CasePacer;

namespace UniversalMigrator.Extract.CasePacer.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    /// <summary>
    /// Hides the inherited Serialize so content goes through the shared StaticJsonSerializer
    /// instance for ApiClientSerializer.
    /// </summary>
    protected static new string Serialize<T>(T Content)
        => StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);

    protected string GetViewUrl(object? Input)
    {
        // Stays null despite the non-nullable type when there is no default client.
        string Result = null!;

        var ApiClient = ApiClients.DefaultClient;
        if (ApiClient is not null)
        {
            Result = ApiClient.GetViewUri(Input!);
        }

        return Result;
    }

    protected abstract IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext);

    protected sealed override IAsyncEnumerable<object?> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object?> Result = AsyncEnumerable.Empty<object?>();

        var ApiClient = ApiClients.DefaultClient;
        // Without a client the item yields nothing rather than failing, so it is skipped.
        if (ApiClient is not null)
        {
            // A fresh context is built for every item.
            var AgentContext = new AgentContext
            {
                ApiClient = ApiClient
            };
            Result = ConvertItemAsync(Input, InputContext, AgentContext);
        }

        return Result;
    }
}
