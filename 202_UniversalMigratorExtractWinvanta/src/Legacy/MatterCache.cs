using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    /// <summary>
    /// Matters from the legacy database, keyed by a long id.
    /// </summary>
    internal class MatterCache
        : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>
    {
    }
}
