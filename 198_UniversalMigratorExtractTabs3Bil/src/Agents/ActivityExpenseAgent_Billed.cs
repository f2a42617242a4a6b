/*
 * Turns each billed expense activity into output records: the expense activity itself and the
 * activity tags related to it, each part gated by its own include flag. ConvertItemAsync receives
 * one item at a time and yields the expense record first, then its tags.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class ActivityExpenseAgent_Billed : ActivityExpenseAgent_Abstract<ActivityExpense_Billed, Include_Any>
{
    public required Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed { protected get; init; }

    public required Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { protected get; init; }

    /// <summary>
    /// The agent runs only when the base check passes and IsEnabledWithout, given the related-tag
    /// flag, also passes.
    /// </summary>
    protected override bool IsEnabled() => base.IsEnabled() && this.IsEnabledWithout(this.Include_ActivityTagRelatedExpenseActivity);

    protected override async IAsyncEnumerable<Object> ConvertItemAsync(ActivityExpense_Billed Input, QueryExtractorInputContext InputContext)
    {
        if (FlagOptions.IsEnabled(Include_ExpenseActivity_Billed))
        {
            var ExpenseActivity = ConvertItem(Input, InputContext);
            yield return ExpenseActivity;
        }

        // This flag is checked independently of the one above, so tags are still yielded when the
        // expense record itself is excluded.
        if (FlagOptions.IsEnabled(Include_ActivityTagRelatedExpenseActivity))
        {
            var ExpenseActivityId = GetExpenseActivityId(Input);
            var RelatedActivityTags = GetRelatedActivityTags(Input, ExpenseActivityId, MigrationDbContextTables.ExpenseActivityPacket, ActivityTags);

            foreach (var ActivityTag in RelatedActivityTags)
            {
                yield return ActivityTag;
            }
        }
    }
}
