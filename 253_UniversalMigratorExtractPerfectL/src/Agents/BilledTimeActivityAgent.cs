/*
 * Converts one billed time activity by handing it to the shared ConvertItemsAsync helper. It
 * passes the billed-time include switch, null in the second include slot, the activity-tag include
 * and the template cache, so all conversion logic lives in that helper.
 */
using UniversalMigrator.Extract.PerfectLaw.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.PerfectLaw.Agents;
class BilledTimeActivityAgent : Agent<BilledTimeActivity, Include_Any>
{
   public required Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }
   public required Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { protected get; init; }
   public required TimeActivityTemplateCache TemplateCache { protected get; init; }
   protected override IAsyncEnumerable<object> ConvertItemAsync(BilledTimeActivity Input, QueryExtractorInputContext InputContext)
   {
      return ConvertItemsAsync(Input, Include_TimeActivity_Billed, null, Include_ActivityTagRelatedTimeActivity, TemplateCache);
   }
}
