/*
 * Loads legacy activity templates and adds an asynchronous lookup keyed by each template's numeric
 * Code. ConvertItem passes this lookup to GetActivityTemplateIdFromCode.
 */
using Framework.Data;
using Framework.Storage;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Caching
{
    internal class ActivityTemplateCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTemplate>
    {
    }

    internal class ActivityTemplateCache_ByCode : AsyncLookup<long, ActivityTemplate, ActivityTemplate>.FromQuery<ActivityTemplateCache>
    {
        protected override long GetId(ActivityTemplate Input)
        {
            return Input.Code;
        }
    }
}
