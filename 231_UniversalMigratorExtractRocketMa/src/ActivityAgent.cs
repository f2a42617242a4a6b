/*
 * Turns each matter report item from the cache into activity frames. For each matter it first
 * loads all billable activities into a lookup keyed by id. It then streams the matter's other
 * activities and converts each one into a time, expense or fee frame, based on its activity type
 * and on whether the matching include setting accepts its invoice marker. The billable lookup is
 * attached to each payload and, for expenses, supplies the unit rate.
 */
using System.Collections.Frozen;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class ActivityAgent : Agent<MatterReportItem, Include_Any>
{
    protected override int? Maximum_Concurrent_Items() => AgentConcurrency.Fragile;

    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required Include_ExpenseActivity Include_ExpenseActivity { protected get; init; }
    public required Include_FeeActivity Include_FeeActivity { protected get; init; }
    public required MatterReportItemApiCache Cache { protected get; init; }
    public required TimeZoneConfigurationApiCache TimeZone { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterReportItem Input, AgentContext InputContext)
    {
        // Billable activities are loaded in full before any other activity is streamed, so every
        // lookup made during conversion sees the complete set.
        List<ActivityJson> Billable = await Concurrent_Http_Requests.InvokeAsync(() =>
            InputContext.ApiClient.Activities_Billable(Input.Matter_MatterLinkId).ListAsync()
            .ToListAsync());

        // DistinctBy keeps the first activity listed for each id, so every key in the frozen
        // lookup maps to a single activity.
        FrozenDictionary<long, ActivityJson> BillableCache = Billable
            .DistinctBy(x => x.Id).ToFrozenDictionary(x => x.Id);

        // Only activities from this listing produce frames; billable activities are used purely as
        // lookup data.
        await foreach (ActivityJson Output in InputContext.ApiClient.Activities_Other(Input.Matter_MatterLinkId).ListAsync())
        {
            await foreach (object Result in ConvertItemAsync(Output, InputContext, BillableCache))
            {
                yield return Result;
            }
        }
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(ActivityJson Input, AgentContext InputContext,
        FrozenDictionary<long, ActivityJson> BillableCache)
    {
        // The frame id joins the migration id with the activity id.
        string Id = Frame.AggregateId(Migration.ID, $"{Input.Id}");
        string MatterId = GetMatterId(Input.MatterId);
        string InputUserId = $"{Input.UserId}";

        // Both the created and modified timestamps come from the activity's single date and time.
        DateTime OutputCreated_At = Input.DateAndTime;
        DateTime OutputModified_At = Input.DateAndTime;
        string OutputTitle = Input.Title;
        string OutputDescription = Input.Notes ?? Migration.EMPTY;
        decimal OutputCost = Input.Amount;
        decimal OutputUnits = Input.BillableUnits;
        bool OutputBillable = !Input.IsNonBillable;
        // This is null when the activity id has no billable counterpart.
        ActivityJson? OutputRateInput = BillableCache.GetValueOrDefault(Input.Id);

        // Invoiced activities carry the INVOICE marker rather than a real invoice id, and each
        // include check below filters on that marker.
        string OutputInvoice_Id = Input.IsInvoiced ? Migration.INVOICE : Migration.EMPTY;
        decimal OutputOvertrideTotal = OutputCost;

        // No-charge activities get a zero total override, since default decimal is zero; all
        // others override with their own Amount.
        if (Input.IsNoCharge)
            OutputOvertrideTotal = default;

        // The payload records the raw activity and its billable match, which may be null.
        string Payload = Serialize(new { Input, OutputRateInput });

        // The branches are tested in order and are exclusive. An activity whose type's include
        // check fails, or whose type is none of these, yields no frame.
        if (Include_TimeActivity.Includes_Invoice(OutputInvoice_Id) &&
            Input.ActivityTypeId is ActivityJsonType.Timer or ActivityJsonType.BilledTime)

        {
            // Units are read as hours: 1.5 units gives a duration of 1 hour 30 minutes.
            TimeSpan OutputDuration = TimeSpan.FromHours((double)OutputUnits);

            yield return new Frame<TimeActivityPacket>
            {
                Original =
                {
                    Id = Id,
                    Description = OutputDescription,
                    Date = OutputCreated_At,
                    Duration = OutputDuration,
                    HourlyRate = Input.Rate.GetValueOrDefault(),
                    IsBillable = OutputBillable,
                    Total = { Override = OutputOvertrideTotal },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = OutputInvoice_Id },
                    User = { Id = InputUserId },
                    Created = { At = OutputModified_At, By = PolymorphicIds.FromUser(InputUserId) },
                },
                Source = { Content = Payload },
            }.Create();
        }
        else if (Include_ExpenseActivity.Includes_Invoice(OutputInvoice_Id) &&
            Input.ActivityTypeId is ActivityJsonType.Expense)
        {
            // The unit rate prefers the billable match's Amount, and Count is one, so the unit
            // total equals that rate. The total override was already set from the activity's own
            // amount.
            OutputCost = OutputRateInput?.Amount ?? Input.Amount;

            yield return new Frame<ExpenseActivityPacket>
            {
                Original =
                {
                    Id = Id,
                    Description = OutputDescription,
                    Date = OutputCreated_At,
                    IsBillable = OutputBillable,
                    Total = { Override = OutputOvertrideTotal },
                    Unit = { Rate = OutputCost, Count = decimal.One },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = OutputInvoice_Id },
                    User = { Id = InputUserId },
                    Created = { At = OutputModified_At, By = PolymorphicIds.FromUser(InputUserId) },
                },
                Source = { Content = Payload },
            }.Create();
        }
        else if (Include_FeeActivity.Includes_Invoice(OutputInvoice_Id) &&
            Input.ActivityTypeId is ActivityJsonType.FlatFee)
        {
            // Fee frames carry no duration, rate or units, only the total override.
            yield return new Frame<FeeActivityPacket>
            {
                Original =
                {
                    Id = Id,
                    Description = OutputDescription,
                    Date = OutputCreated_At,
                    IsBillable = OutputBillable,
                    Total = { Override = OutputOvertrideTotal },
                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                    ArInvoice = { Id = OutputInvoice_Id },
                    User = { Id = InputUserId },
                    Created = { At = OutputModified_At, By = PolymorphicIds.FromUser(InputUserId) },
                },
                Source = { Content = Payload },
            }.Create();
        }
    }

    /// <summary>
    /// Matter items are enumerated straight from the injected cache.
    /// </summary>
    protected override IAsyncEnumerable<MatterReportItem> GetItemsAsync(CancellationToken Token) => Cache;
}
