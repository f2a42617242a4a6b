/*
 * Re-indexes the archives held by ArchiveCache so that FolderId is each archive's key, with the
 * values streamed from that cache.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class ArchiveCache_ByFolderId : AsyncDictionary<long, Archive>
{
	public required ArchiveCache Cache { protected get; init; }
	protected override long GetId(Archive Input) => Input.FolderId;
	protected override IAsyncEnumerable<Archive> GetValuesAsync() => Cache;
}
