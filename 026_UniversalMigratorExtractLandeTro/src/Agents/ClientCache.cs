/*
 * Declares ClientCache over LegacyDatabase, keyed by long, holding Client values.
 */
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents
{
    internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Client>
    {
    }
}
