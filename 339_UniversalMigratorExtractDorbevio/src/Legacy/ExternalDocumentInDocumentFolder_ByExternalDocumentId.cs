/*
 * Groups the links held by ExternalDocumentInDocumentFolderCache by ExternalDocumentId, so each
 * external document gives every folder link that refers to it.
 */
namespace UniversalMigrator.Extract.Dorbevio.Legacy;

internal class ExternalDocumentInDocumentFolder_ByExternalDocumentId : AsyncLookup<long, ExternalDocumentInDocumentFolder>
{
	public required ExternalDocumentInDocumentFolderCache Cache { protected get; init; }
	protected override long GetId(ExternalDocumentInDocumentFolder Input) => Input.ExternalDocumentId;
	protected override IAsyncEnumerable<ExternalDocumentInDocumentFolder> GetValuesAsync() => Cache;
}
