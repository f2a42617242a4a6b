/*
 * Declares an agent whose items are the matters enumerated from MatterCache and whose concurrency
 * limit is AgentConcurrency.None; the document include settings and the cache are required
 * init-only values that only this class and its subclasses can read.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LexWorkplace;

namespace UniversalMigrator.Extract.LexWorkplace.Agents;

internal partial class DocumentExportAgent : Agent<MatterJson, Include_Any>
{
#pragma warning disable CS9126 // Parameter is required by analyzers
	public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
	public required Include_DocumentFile Include_DocumentFile { protected get; init; }
	public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
	public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
	public required MatterCache Cache { protected get; init; }
#pragma warning restore CS9126 // Parameter is required by analyzers
	protected override int? Maximum_Concurrent_Items() => AgentConcurrency.None;

	/// <summary>
	/// MatterCache is itself the async sequence of matters, so it is returned as the item stream
	/// without wrapping.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}
