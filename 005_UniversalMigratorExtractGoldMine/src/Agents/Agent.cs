using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.GoldMine.Legacy;

namespace UniversalMigrator.Extract.GoldMine.Agents;

/// <summary>
/// Base for the extraction agents: unless an agent reads a cache of its own, its items of TData
/// come straight from the legacy database; the legacy times are local to the target time zone.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }

	public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);
}
