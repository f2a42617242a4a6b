/*
 * Base class for the extractor agents, with conversion gated on a default API client. The sealed
 * ConvertItemAsync reads ApiClients.DefaultClient, wraps it in a fresh AgentContext and hands it
 * to the abstract overload that subclasses implement. When there is no default client it returns
 * an empty sequence and the subclass is never called. GetViewUrl follows the same rule and returns
 * an empty string when there is no client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LollyLaw.Agents;
using UniversalMigrator.Connectivity.LollyLaw;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected static string Serialize<T>(T Content)
    {
        return StaticJsonSerializer<ApiClientSerializer>.Instance.Serialize(Content);
    }

    /// <summary>
    /// Returns string.Empty rather than null when no default client is set.
    /// </summary>
    protected string GetViewUrl(object Input)
    {
        string result = string.Empty;
        ApiClient? Client = ApiClients.DefaultClient;
        if (Client is not null)
            result = Client.GetViewUri(Input);
        return result;
    }

    /// <summary>
    /// Sealed so every subclass gets its client only through the AgentContext built here.
    /// </summary>
    protected sealed override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object> result = AsyncEnumerable.Empty<object>();
        ApiClient? Client = ApiClients.DefaultClient;
        if (Client is not null)
        {
            AgentContext Context = new AgentContext() { ApiClient = Client };
            result = ConvertItemAsync(Input, InputContext, Context);
        }
        return result;
    }

    protected abstract IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext, AgentContext AgentContext);
}
