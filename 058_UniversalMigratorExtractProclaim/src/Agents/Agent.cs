using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;

namespace UniversalMigrator.Extract.Proclaim.Agents;

/// <summary>
/// Base for the extraction agents: unless an agent reads a cache of its own, its items of TData
/// come straight from the legacy database.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);
}
