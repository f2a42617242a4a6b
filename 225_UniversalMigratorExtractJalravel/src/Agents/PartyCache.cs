using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    using static LegacyDatabase;

    /// <summary>
    /// Party rows held by their long key, loaded through the legacy database.
    /// </summary>
    internal class PartyCache : LegacyDatabaseDictionary<LegacyDatabase, long, Party>
    {
    }
}
