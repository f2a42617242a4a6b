/*
 * Indexes the cached document category assignments by the document version id each one carries.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class DocumentCategoryAssignmentCache_ByDocumentVersionId
	: AsyncLookup<long, DocumentCategoryAssignment, DocumentCategoryAssignment>.FromQuery<DocumentCategoryAssignmentCache>
{
	protected override long GetId(DocumentCategoryAssignment Input)
		=> Input.DocumentVersionId;
}
