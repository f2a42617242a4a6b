/*
 * DocumentFile dictionary keyed by long; the generic base supplies all behaviour.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class DocumentFileCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFile>
    {
    }
}
