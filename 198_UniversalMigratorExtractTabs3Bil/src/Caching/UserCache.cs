/*
 * Loads legacy users from the legacy database into a dictionary keyed by long.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
    {
    }
}
