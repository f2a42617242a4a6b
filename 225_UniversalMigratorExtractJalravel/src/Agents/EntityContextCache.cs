/*
 * EntityContext dictionary keyed by long; the empty body inherits all behaviour.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    internal class EntityContextCache : LegacyDatabaseDictionary<LegacyDatabase, long, EntityContext>
    {
    }
}
