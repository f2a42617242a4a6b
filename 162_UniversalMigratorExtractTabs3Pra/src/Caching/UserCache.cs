/*
 * Declares the user store as a LegacyDatabaseDictionary with long keys. It adds no members.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Caching
{
    using System.Runtime.CompilerServices;
    using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
    using UniversalMigrator.Storage;
    using UniversalMigrator.Storage.Extract;

    internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, long, User>
    {
    }
}
