/*
 * Array-style cache of IdContainingDocumentFolder entries; the empty body inherits all behaviour.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class IdContainingDocumentFolderCache : LegacyDatabaseArray<LegacyDatabase, IdContainingDocumentFolder>
    {
    }
}
