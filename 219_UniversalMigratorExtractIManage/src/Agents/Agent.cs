/*
 * Supplies extractor agents with items by streaming records of type TData from the injected legacy
 * database, and caps how many run at once with the shared web-request limit.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.IManage.Agents;

internal abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Must be set when the agent is created, and only derived agents can read it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }

    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }
}
