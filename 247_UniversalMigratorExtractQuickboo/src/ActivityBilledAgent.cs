/*
 * Extracts billed activity from QuickBooks invoices. Every sales-item line of an included invoice
 * becomes an item, paired with the time activity and reimburse charge it links to, which are
 * looked up in the injected caches. Each item is classified by ActivityType and kept only when the
 * matching Include option is enabled. Each kept item then converts into at most one time, expense
 * or fee entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using Intuit.Ipp.Data;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Quickbooks;
using UniversalMigrator.Common.Quickbooks.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal class ActivityBilledAgent : Agent<ActivityBilledAgentItem, Include_Any>
{
    /// <summary>
    /// Each of the three Include switches gates one ActivityType category in GetItemsAsync; an
    /// Unknown item passes none of them and is dropped.
    /// </summary>
    public required Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }

    public required Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed { protected get; init; }

    public required Include_FeeActivity_Billed Include_FeeActivity_Billed { protected get; init; }

    public required InvoiceApiClientCache Invoices { protected get; init; }

    public required TimeActivityApiClientCache TimeActivities { protected get; init; }

    public required ReimburseChargeApiClientCache ReimburseCharges { protected get; init; }

    protected override IAsyncEnumerable<ActivityBilledAgentItem> GetItemsAsync(CancellationToken Token)
    {
        // Only the first linked transaction of each kind is used, matched by comparing the
        // transaction type's text with the Intuit class name. A line linked to two time activities
        // therefore keeps only the first one.
        List<ActivityBilledAgentItem> Items =
        [
            ..from x in Invoices.Values where IsIncluded(x) from y in x.Line where y.DetailType == LineDetailTypeEnum.SalesItemLineDetail let TimeEntryId = y.LinkedTxn.EmptyIfNull().Where(x => x.TxnType.AsText().Equals(nameof(TimeActivity))).FirstOrDefault()?.TxnId let TimeEntry = TimeActivities.ById.TryGetValue(TimeEntryId, null) let ExpenseEntryId = y.LinkedTxn.EmptyIfNull().Where(x => x.TxnType.AsText().Equals(nameof(ReimburseCharge))).FirstOrDefault()?.TxnId let ExpenseEntry = ReimburseCharges.ById.TryGetValue(ExpenseEntryId, null) select new ActivityBilledAgentItem(x, y, TimeEntry, ExpenseEntry)
        ];

        // Each item is classified once, and the filtered result is built into a list before being
        // wrapped as an async sequence, so all selection is finished before the first item is
        // handed out.
        return (
            from x in Items.Select(x => (Item: x, Type: x.ActivityType()))
            where (Include_TimeActivity_Billed.IsEnabled() && x.Type is ActivityBilledAgentItemType.TimeEntry) ||
                  (Include_ExpenseActivity_Billed.IsEnabled() && x.Type is ActivityBilledAgentItemType.ExpenseEntry) ||
                  (Include_FeeActivity_Billed.IsEnabled() && x.Type is ActivityBilledAgentItemType.FeeEntry)
            select x.Item
            ).ToList().ToAsyncEnumerable();
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ActivityBilledAgentItem Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        // Unknown items yield nothing. Each branch re-checks the field that set its type so that
        // it gets a non-null, typed value to pass to the matching Create method.
        switch (Input.ActivityType())
        {
            case ActivityBilledAgentItemType.TimeEntry: if (Input.TimeEntry is { } TimeEntry)
            {
                yield return CreateTimeEntry(TimeEntry, Input.Invoice, Input.LineItem).Create();
            }
            break;

            case ActivityBilledAgentItemType.ExpenseEntry: if (Input.ExpenseEntry is { } ExpenseEntry)
            {
                yield return CreateExpenseEntry(ExpenseEntry, Input.Invoice, Input.LineItem).Create();
            }
            break;

            case ActivityBilledAgentItemType.FeeEntry: if (Input.LineItem.AnyIntuitObject is SalesItemLineDetail FeeEntry)
            {
                yield return CreateFeeEntry(FeeEntry, Input.Invoice, Input.LineItem).Create();
            }
            break;
        }
    }
}
