/*
 * Loads legacy activity tags keyed by a long id and adds an asynchronous lookup that groups them
 * by their string reference code.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class ActivityTagCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTag>
    {
    }

    internal class ActivityTagCache_ByReferenceCode : AsyncLookup<string, ActivityTag, ActivityTag>.FromQuery<ActivityTagCache>
    {
        /// <summary>
        /// Tags that share a reference code fall under the same lookup key.
        /// </summary>
        protected override string GetId(ActivityTag Input)
        {
            return Input.ReferenceCode;
        }
    }
}
