/*
 * Groups the folders held by DocumentFolderCache by ParentFolderId, so each parent id gives its
 * child folders and the tree can be walked downward.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class DocumentFolderCache_ByParentFolderId : AsyncLookup<long, DocumentFolder>
{
	public required DocumentFolderCache Cache { protected get; init; }
	protected override long GetId(DocumentFolder Input) => Input.ParentFolderId;
	protected override IAsyncEnumerable<DocumentFolder> GetValuesAsync() => Cache;
}
