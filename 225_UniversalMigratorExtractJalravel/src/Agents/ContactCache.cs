/*
 * Contact dictionary keyed by long; the empty body leaves everything inherited.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>
    {
    }
}
