using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

/// <summary>
/// Base for this source's agents; items come straight from the legacy database by record type, with
/// no agent arguments. Dates in the database are local to the target time zone.
/// </summary>
internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	public required LegacyDatabase LegacyDb { protected get; init; }
	public required Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// Lists every TData row the legacy database holds for that type.
	/// </summary>
	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
	{
		return LegacyDb.ListAsync<TData>(Token);
	}
}
