/*
 * Uses the DocumentNevCache as this agent's item source and converts each cached NevJson into no
 * output at all.
 */
#region Using Directives

using System.Text.Json.Extensions;

using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage;

#endregion

namespace UniversalMigrator.Extract.NetDocuments.Agents;


internal class TestAgent : Agent<NevJson, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_TestCode Include_TestCode
	{
		protected get;
		init;
	}

	public required DocumentNevCache Cache
	{
		protected get;
		init;
	}

	protected override System.Collections.Generic.IAsyncEnumerable<NevJson?> GetItemsAsync(
		System.Threading.CancellationToken Token)
	{
		// The cache object itself is returned as the async sequence, so DocumentNevCache must be
		// usable as IAsyncEnumerable<NevJson?>.
		return Cache;
	}

	protected override async System.Collections.Generic.IAsyncEnumerable<object?> ConvertItemAsync(
		NevJson?                                             Input,
		UniversalMigrator.Agents.QueryExtractorInputContext? InputContext,
		AgentContext?                                        AgentContext)
	{
		// Ends at once, so no input produces any result.
		yield break;
	}
}
