/*
 * Dictionary of User records keyed by long over LegacyDatabase; it adds no members.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class UserCache
        : LegacyDatabaseDictionary<LegacyDatabase, long, User>
    {
    }
}
