/*
 * Loads legacy offices keyed by a long id and adds an asynchronous lookup that groups them by
 * their string reference code.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class OfficeCache : LegacyDatabaseDictionary<LegacyDatabase, long, Office>
    {
    }

    internal class OfficeCache_ByReferenceCode : AsyncLookup<string, Office, Office>.FromQuery<OfficeCache>
    {
        protected override string GetId(Office Input)
        {
            return Input.ReferenceCode;
        }
    }
}
