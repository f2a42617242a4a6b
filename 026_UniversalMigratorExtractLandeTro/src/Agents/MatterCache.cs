/*
 * Declares MatterCache over LegacyDatabase, keyed by long, holding Matter values.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>
    {
    }
}
