/*
 * Array-style cache of folder-to-folder links; its empty body leaves all behaviour to the base.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class DocumentFolderContainingDocumentFolderCache : LegacyDatabaseArray<LegacyDatabase, DocumentFolderContainingDocumentFolder>
    {
    }
}
