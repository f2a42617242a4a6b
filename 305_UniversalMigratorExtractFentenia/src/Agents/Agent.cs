/*
 * Base for this extractor's agents: it fills the query extractor's item stream by listing every
 * TData record from the injected legacy database, with no agent arguments.
 */
using System.Threading;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using UniversalMigrator.Extract.FenteniaAccounting.Legacy;

namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Must be set at initialization, and only subclasses can read it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
    {
        return LegacyDb.ListAsync<TData>(Token);
    }
}
