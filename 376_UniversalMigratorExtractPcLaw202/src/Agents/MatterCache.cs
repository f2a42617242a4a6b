/*
 * Dictionary of matters keyed by a long id, loaded from LegacyDatabase through its base class.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;
    using UniversalMigrator.Data.Tables;

    internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>
    {
    }
}
