/*
 * Groups the rows of DocumentGroupAssignmentCache by DocumentId, so one lookup yields every group
 * assignment of a document.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class DocumentGroupAssignmentCache_ByDocumentFileId : AsyncLookup<long, DocumentGroupAssignment>.FromQuery<DocumentGroupAssignmentCache>
	{
		protected override long GetId(DocumentGroupAssignment Input)
		{
			return Input.DocumentId;
		}
	}
}
