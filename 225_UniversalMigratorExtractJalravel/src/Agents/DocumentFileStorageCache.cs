/*
 * DocumentFileStorage dictionary keyed by long; the empty body inherits all its behaviour.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class DocumentFileStorageCache : LegacyDatabaseDictionary<LegacyDatabase, long, DocumentFileStorage>
    {
    }
}
