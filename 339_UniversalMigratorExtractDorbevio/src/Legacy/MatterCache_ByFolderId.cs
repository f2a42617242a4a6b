/*
 * Re-indexes the matters held by MatterCache so that FolderId is each matter's key, with the
 * values streamed from that cache.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class MatterCache_ByFolderId : AsyncDictionary<long, Matter>
{
	public required MatterCache Cache { protected get; init; }
	protected override long GetId(Matter Input) => Input.FolderId;
	protected override IAsyncEnumerable<Matter> GetValuesAsync() => Cache;
}
