/*
 * Loads legacy contacts keyed by a long id and adds an asynchronous lookup that groups them by
 * their string RpKey value.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>
    {
    }

    internal class ContactCache_ByRpKey : AsyncLookup<string, Contact, Contact>.FromQuery<ContactCache>
    {
        protected override string GetId(Contact Input)
        {
            return Input.RpKey;
        }
    }
}
