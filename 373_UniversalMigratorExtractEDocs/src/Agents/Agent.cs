using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.EDocs.Legacy;

namespace UniversalMigrator.Extract.EDocs.Agents;

/// <summary>
/// Base class for the extract agents. Items come from the legacy database, listed by data type.
/// </summary>
abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    public required LegacyDatabase LegacyDb { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => ((PolymorphicDatabaseBase)LegacyDb).ListAsync<TData>(Token);
}
