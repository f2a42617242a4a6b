/*
 * Loads legacy practice areas keyed by a long id and adds an asynchronous lookup keyed by each
 * area's numeric ReferenceCode.
 */
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, long, PracticeArea>
    {
    }

    internal class PracticeAreaCache_ByCategoryNumber : AsyncLookup<long, PracticeArea, PracticeArea>.FromQuery<PracticeAreaCache>
    {
        /// <summary>
        /// The key is ReferenceCode, so areas that share that number are grouped together.
        /// </summary>
        protected override long GetId(PracticeArea Input)
        {
            return Input.ReferenceCode;
        }
    }
}
