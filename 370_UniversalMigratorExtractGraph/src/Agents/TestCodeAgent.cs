/*
 * Agent that yields no items and converts nothing. Both async iterators end at once, after
 * GetItemsAsync reads the default API client and discards it.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using System.Runtime.CompilerServices;
using System.Threading;

namespace UniversalMigrator.Extract.Graph.Agents;

internal class TestCodeAgent : Agent<object, Include_Any>
{
	public required Include_TestCode Include_TestCode { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		object Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		yield break;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		_ = ApiClients.DefaultClient;

		yield break;
	}
}
