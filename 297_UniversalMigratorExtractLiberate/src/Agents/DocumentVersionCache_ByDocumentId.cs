/*
 * Indexes the cached document version entries by the document id they belong to.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class DocumentVersionCache_ByDocumentId
	: AsyncLookup<long, DocumentVersionEntry, DocumentVersionEntry>.FromQuery<DocumentVersionCache>
{
	protected override long GetId(DocumentVersionEntry Input)
		=> Input.DocumentId;
}
