/*
 * Converts each unbilled expense activity into up to two kinds of output, an expense activity
 * record and its related activity tags, each controlled by a separate include flag. For every
 * input item, the expense record comes out before any of its tags.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class ActivityExpenseAgent_Unbilled : ActivityExpenseAgent_Abstract<ActivityExpense_Unbilled, Include_Any>
{
    public required Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { protected get; init; }

    public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

    /// <summary>
    /// Enablement needs both the base check and IsEnabledWithout applied to the related-tag flag to
    /// return true.
    /// </summary>
    protected override bool IsEnabled() => base.IsEnabled() && this.IsEnabledWithout(this.Include_ActivityTagRelatedExpenseActivity);

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ActivityExpense_Unbilled Input, QueryExtractorInputContext InputContext)
    {
        // If only the related-tag flag is on, no expense record is produced, but the tags still
        // are.
        if (FlagOptions.IsEnabled(Include_ExpenseActivity_Unbilled))
        {
            var ExpenseActivity = ConvertItem(Input, InputContext);
            yield return ExpenseActivity;
        }

        if (FlagOptions.IsEnabled(Include_ActivityTagRelatedExpenseActivity))
        {
            // The id derived from this input is passed, with the ExpenseActivityPacket table and
            // the ActivityTags collection, to GetRelatedActivityTags, and each tag it returns is
            // yielded in order.
            var ExpenseActivityId = GetExpenseActivityId(Input);
            var RelatedActivityTags = GetRelatedActivityTags(Input, ExpenseActivityId, MigrationDbContextTables.ExpenseActivityPacket, ActivityTags);

            foreach (var ActivityTag in RelatedActivityTags)
            {
                yield return ActivityTag;
            }
        }
    }
}
