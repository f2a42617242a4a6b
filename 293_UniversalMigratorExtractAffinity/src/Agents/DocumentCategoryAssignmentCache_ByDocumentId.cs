/*
 * Indexes the cached document-category assignments by their document id, so a document's category
 * links can be found from that id alone.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

internal class DocumentCategoryAssignmentCache_ByDocumentId() : AsyncLookup<long, Legacy.DocumentCategoryAssignment, Legacy.DocumentCategoryAssignment>.FromQuery<DocumentCategoryAssignmentCache>()
{
    protected override long GetId(Legacy.DocumentCategoryAssignment Input) => Input.Document_Id;
}
