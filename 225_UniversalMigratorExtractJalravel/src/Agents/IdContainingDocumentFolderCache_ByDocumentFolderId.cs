/*
 * Async lookup over the IdContainingDocumentFolder cache query, keyed by each entry's nullable
 * FolderId returned from GetId.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class IdContainingDocumentFolderCache_ByDocumentFolderId : AsyncLookup<long?, IdContainingDocumentFolder, IdContainingDocumentFolder>.FromQuery<IdContainingDocumentFolderCache>
    {
        protected override long? GetId(IdContainingDocumentFolder Input) => Input.FolderId;
    }
}
