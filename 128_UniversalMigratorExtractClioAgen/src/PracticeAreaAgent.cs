/*
 * Declares the practice area agent's inputs: the switch that gates its output and the cache that
 * supplies its records.
 */
using System.Collections.Generic;
using System.Threading;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Extract.Clio.Agents;

internal partial class PracticeAreaAgent : Agent<PracticeAreaJson, Include_Any>
{
	public required Include_PracticeArea Include_PracticeArea { protected get; init; }
	public required PracticeAreaApiCache Cache { protected get; init; }

	/// <summary>
	/// The cache itself serves as the async sequence of items.
	/// </summary>
	protected override IAsyncEnumerable<PracticeAreaJson> GetItemsAsync(CancellationToken Token) => Cache;
}
