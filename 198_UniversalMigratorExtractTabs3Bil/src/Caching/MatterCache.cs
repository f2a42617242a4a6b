/*
 * Loads legacy matters keyed by a long id and adds an asynchronous lookup that groups them by
 * their string reference code.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>
    {
    }

    internal class MatterCache_ByReferenceCode : AsyncLookup<string, Matter, Matter>.FromQuery<MatterCache>
    {
        protected override string GetId(Matter Input)
        {
            return Input.ReferenceCode;
        }
    }
}
