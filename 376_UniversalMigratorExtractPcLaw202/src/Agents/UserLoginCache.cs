/*
 * Dictionary of user logins keyed by a long id, read from LegacyDatabase through its base class.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.PcLaw2021.Agents
{
    using Legacy;

    internal class UserLoginCache : LegacyDatabaseDictionary<LegacyDatabase, long, UserLogin>
    {
    }
}
