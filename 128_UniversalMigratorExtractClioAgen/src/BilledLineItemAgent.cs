/*
 * Extracts billed line items from finalized bills held in the cached API data and turns each into
 * a time, expense or fee activity frame. GetItemsAsync yields the cached bills whose state is in
 * the finalized set, and only when all three synchronizers have an API client. For each bill,
 * ConvertItemAsync loads that bill's cached line items and activities and pairs each line item
 * with its activity. It keeps a pair only when an enabled include flag matches it, then passes the
 * pair to ConvertItem. ConvertItem picks the packet shape from the activity's type and flat-rate
 * flag.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;

using System.Linq.Expressions;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

using static UniversalMigrator.Agents.FlagOptions;

namespace UniversalMigrator.Extract.Clio.Agents;

class BilledLineItemAgent : Agent<BillJson, Include_Any>
{
    public required LineItemSynchronizer LineItems { protected get; init; }
    public required ActivitySynchronizer Activities { protected get; init; }
    public required BillSynchronizer Bills { protected get; init; }

    /// <summary>
    /// Only ConvertItemAsync reads these flags, through IsEnabled, to decide which line items are
    /// kept.
    /// </summary>
    public required Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }
    public required Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed { protected get; init; }
    public required Include_FeeActivity_Billed Include_FeeActivity_Billed { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(BillJson Input, QueryExtractorInputContext InputContext, CYNOVIA.Clio.Caching.CachedApiClient ApiClient)
    {
        // The line items and activities come from these synchronizers' clients, not from the
        // ApiClient parameter. If either client is missing, the bill yields nothing.
        if (LineItems.ApiClient is not { } ApiClient_LineItem || Activities.ApiClient is not { } ApiClient_Activity)
        {
            yield break;
        }

        // Both queries filter on Bill_Id, so only this bill's line items and activities are
        // loaded.
        var MyLineItems = await ApiClient_LineItem.LineItems.Cache.WhereJsonAsync(LineItemStorage => LineItemStorage.Bill_Id == Input.Id).DefaultAwait();

        var MyActivities = await ApiClient_Activity.Activities.Cache.WhereJsonAsync(ActivityStorage => ActivityStorage.Bill_Id == Input.Id).DefaultAwait();

        foreach (var MyLineItem in MyLineItems.Values)
        {
            // A line item with no activity reference, or whose activity is not among this bill's
            // activities, ends up with a null activity.
            var MyActivity = MyActivities.TryGetValue(MyLineItem.Activity?.Id);

            // The first enabled branch whose pattern matches keeps the line item; the empty bodies
            // only act as selectors, and a line item that matches none is skipped.
            if (Include_TimeActivity_Billed.IsEnabled() && MyActivity is { Flat_Rate: false, Type: ActivityJsonType.TimeEntry }) { }
            else if (Include_FeeActivity_Billed.IsEnabled() && MyActivity is { Flat_Rate: true, Type: ActivityJsonType.TimeEntry }) { }
            else if (Include_ExpenseActivity_Billed.IsEnabled() && MyActivity is { Type: ActivityJsonType.ExpenseEntry or ActivityJsonType.HardCostEntry or ActivityJsonType.SoftCostEntry }) { }
            else if (Include_ExpenseActivity_Billed.IsEnabled() && MyLineItem is { Type: LineItemType.LineItem }) { }
            else
            {
                continue;
            }

            yield return ConvertItem(new BilledLineItemContext(Input, MyLineItem, MyActivity));
        }
    }
    /// <summary>
    /// Returns null when no case below matches. For example, a line item of type LineItem whose
    /// activity has some other type passes the fourth filter in ConvertItemAsync but gets no frame
    /// here.
    /// </summary>
    protected Frame? ConvertItem(BilledLineItemContext Input)
    {
        Frame? MyFrame = null;

        var IdTransaction = ActivityId(Input.Activity?.Id, Input.LineItem.Id);
        var IdBill = $"{Input.Bill?.Id}";

        // The matter is the only candidate parent, tagged with the MatterPacket table.
        var (CaseId, CaseType) = PolymorphicIds.FirstValidOrBlank([
            ($"{Input.LineItem.Matter?.Id}", MigrationDbContextTables.MatterPacket),
        ]);

        // The user comes from the line item first and falls back to the activity, while the date
        // below prefers the activity.
        var UserId = $"{Input.LineItem.User?.Id ?? Input.Activity?.User?.Id}";
        var Date = Input.Activity?.Date ?? Input.LineItem.Date;
        // Takes the first non-blank value among the line item note, the line item description and
        // the activity note. For example, a blank note and the description "Research" give
        // "Research".
        var Note = ((string?[])[Input.LineItem.Note, Input.LineItem.Description, Input.Activity?.Note]).WhereIsNotBlank().Coalesce();

        // Only an activity marked Non_Billable makes this false, so a line item without an
        // activity counts as billable.
        var Billable = !(Input.Activity?.Non_Billable ?? false);

        // The line item's total becomes the total override on every packet kind built below.
        var Cost = Input.LineItem.Total;
        var Source = GetSourceContent(Input.Activity, Input.LineItem);

        // An hourly time entry's duration comes from Quantity_In_Hours, and a null quantity gives
        // zero. For example, 1.5 gives 1 hour 30 minutes.
        if (Input.Activity is { Type: ActivityJsonType.TimeEntry, Flat_Rate: false })
        {
            MyFrame = new Frame<TimeActivityPacket>
            {
                Original =
                {
                    Id = IdTransaction,
                    Description = Note,
                    Date = Date,
                    Duration = TimeSpan.FromHours((double)(Input.Activity.Quantity_In_Hours ?? 0)),
                    HourlyRate = Input.Activity.Price,
                    IsBillable = Billable,
                    Total = { Override = Cost },
                    Parent = PolymorphicIds.From(CaseId, CaseType),
                    ArInvoice = { Id = IdBill },
                    TimeActivityTemplate = { Id = ActivityDescriptionId(Input.Activity.Activity_Description?.Id) },
                    User = { Id = UserId },
                },
                Source = { Content = Source },
            }.WithMeta(Input.Activity, Input.LineItem).Create();

        }
        else if (Input.Activity is { Type: ActivityJsonType.ExpenseEntry or ActivityJsonType.HardCostEntry or ActivityJsonType.SoftCostEntry })
        {
            // ExpenseEntry, like any other type reaching this branch, maps to the Default kind.
            var MyKind = Input.Activity.Type switch
            {
                ActivityJsonType.HardCostEntry => ExpenseActivityPacketKind.HardCost,
                ActivityJsonType.SoftCostEntry => ExpenseActivityPacketKind.SoftCost,
                _ => ExpenseActivityPacketKind.Default,
            };

            MyFrame = new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = IdTransaction,
                    Kind = MyKind,
                    Description = Note,
                    Date = Date,
                    IsBillable = Billable,
                    Total = { Override = Cost },
                    Unit =
                    {
                        Rate = Input.Activity.Price,
                        Count = Input.Activity.Quantity ?? 0,
                    },
                    Parent = PolymorphicIds.From(CaseId, CaseType),
                    ArInvoice = { Id = IdBill },
                    ExpenseActivityTemplate = { Id = ExpenseCategoryId(Input.Activity.Expense_Category?.Id) },
                    User = { Id = UserId },
                    VendorContact = { Id = $"{Input.Activity.Vendor?.Id}" },
                },
                Source = { Content = Source },
            }.WithMeta(Input.Activity, Input.LineItem).Create();
        }
        else if (Input.Activity is { Type: ActivityJsonType.TimeEntry, Flat_Rate: true })
        {
            // A flat-rate time entry becomes a fee, with no duration or hourly rate.
            MyFrame = new Frame<FeeActivityPacket>
            {
                Original =
                {
                    Id = IdTransaction,
                    Description = Note,
                    Date = Date,
                    IsBillable = Billable,
                    Total = { Override = Cost },
                    Parent = PolymorphicIds.From(CaseId, CaseType),
                    ArInvoice = { Id = IdBill },
                    FeeActivityTemplate = { Id = ActivityDescriptionId(Input.Activity.Activity_Description?.Id) },
                    User = { Id = UserId },
                },
                Source = { Content = Source },
            }.WithMeta(Input.Activity, Input.LineItem).Create();
        }
        else if (Input.Activity is null && Input.LineItem is { Type: LineItemType.LineItem })
        {
            // A line item with no activity takes its rate and count from the line item itself and
            // has no expense template.
            MyFrame = new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = IdTransaction,
                    Description = Note,
                    Date = Date,
                    IsBillable = Billable,
                    Total = { Override = Cost },
                    Unit =
                    {
                        Rate = Input.LineItem.Price,
                        Count = Input.LineItem.Quantity,
                    },
                    Parent = PolymorphicIds.From(CaseId, CaseType),
                    ArInvoice = { Id = IdBill },
                    User = { Id = UserId },
                },
                Source = { Content = Source },
            }.WithMeta(Input.Activity, Input.LineItem).Create();
        }

        return MyFrame;
    }

    protected override async IAsyncEnumerable<BillJson> GetItemsAsync(CancellationToken Token)
    {
        if (LineItems.ApiClient is null || Activities.ApiClient is null || Bills.ApiClient is not { } ApiClient)
        {
            yield break;
        }

        // The finalized states are copied into a list so the cache filter below can test
        // membership with Contains.
        List<BillState> MyBillStates = [.. BillStates.Finalized];

        var MyBills = await ApiClient.Bills.Cache.WhereJsonAsync(BillStorage => MyBillStates.Contains(BillStorage.State)).DefaultAwait();

        foreach (var MyBill in MyBills.Values)
        {
            yield return MyBill;
        }
    }
}
