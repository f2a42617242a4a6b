/*
 * Groups the link rows held by DocumentFileInDocumentFolderCache by DocumentId, so one document
 * can map to several folder links, and reads them through its Values.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class DocumentFileInDocumentFolderCache_ByDocumentId : AsyncLookup<long, DocumentFileInDocumentFolder>
{
	public required DocumentFileInDocumentFolderCache Cache { protected get; init; }
	protected override long GetId(DocumentFileInDocumentFolder Input) => Input.DocumentId;
	protected override IAsyncEnumerable<DocumentFileInDocumentFolder> GetValuesAsync() => Cache.Values.ToAsyncEnumerable();
}
