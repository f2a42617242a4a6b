/*
 * Async lookup built from the folder-link cache query, where GetId gives each link's nullable
 * ChildFolderId as its key.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class DocumentFolderContainingDocumentFolderCache_ByChild : AsyncLookup<long?, DocumentFolderContainingDocumentFolder, DocumentFolderContainingDocumentFolder>.FromQuery<DocumentFolderContainingDocumentFolderCache>
    {
        protected override long? GetId(DocumentFolderContainingDocumentFolder Input) => Input.ChildFolderId;
    }
}
