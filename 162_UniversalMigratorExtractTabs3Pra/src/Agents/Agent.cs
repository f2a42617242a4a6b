using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

/// <summary>
/// Base for this source's agents; items come straight from the legacy database by record type, with
/// no agent arguments. Dates in the database are local to the target time zone.
/// </summary>
internal abstract partial class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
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

	/// <summary>
	/// The id of the user that a record names by code: the code is looked up as a user's reference
	/// code first and as a login name after it; with no such user the id is empty, as the other
	/// lookups give it.
	/// </summary>
	protected static string GetUserId(string? Code, UserCache_ByReferenceCode ByReferenceCode, UserCache_ByUserName ByUserName)
		=> $"{(ByReferenceCode.ByIds[Code!].FirstOrDefault() ?? ByUserName.ByIds[Code!].FirstOrDefault())?.Id}";
}
