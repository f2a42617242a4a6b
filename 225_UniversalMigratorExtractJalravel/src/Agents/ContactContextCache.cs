/*
 * ContactContext dictionary keyed by long; all behaviour comes from the generic base.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class ContactContextCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactContext>
    {
    }
}
