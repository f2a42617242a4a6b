/*
 * Dictionary of ContactIdLookUp keyed by long over LegacyDatabase; it adds no members.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Winvantage.Legacy
{
    internal class ContactIdLookUpCache
        : LegacyDatabaseDictionary<LegacyDatabase, long, ContactIdLookUp>
    {
    }
}
