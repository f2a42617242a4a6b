/*
 * Turns cached time-entry JSON records into TimeActivityPacket frames, dropping entries whose
 * billing status the include filter rejects. GetItemsAsync streams the whole cache, and
 * ConvertItemAsync handles one record at a time. It reads the separate invoice cache to work out
 * each entry's billing status, then fills the packet, links it to its project and user, and
 * attaches the serialized source record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Harvest.Agents;
using UniversalMigrator.Connectivity.Harvest;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Harvest.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required JsonCache<TimeActivityJson> Cache { protected get; init; }
    public required JsonCache<InvoiceJson> Invoices { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext) {
        // Starts as the linked invoice's id as text, which is empty when the entry has no invoice.
        string billingStatus = $"{Input.Invoice?.Id}";

        // An entry on a draft invoice gets the NotReady marker instead, so ArInvoice.Id below
        // holds that marker rather than the invoice id.
        if (Invoices.ById.TryGetValue(Input.Invoice?.Id)?.State == InvoiceJsonState.Draft)
            billingStatus = BillingStatuses.NotReady;

        string trackingId = $"{Input.Id}";
        // An entry whose status the filter rejects ends the sequence without yielding a packet.
        if (!Include_TimeActivity.Includes_Invoice(billingStatus))
            yield break;

        Frame<TimeActivityPacket> result = new();
        result.Original.Status = ActiveStatus(Input);
        result.Original.Id = trackingId;
        result.Original.Description = Input.Notes.Coalesce();
        // The timer start time is preferred, and the creation time is used only when no timer was
        // started.
        result.Original.Date = Input.Timer_Started_At ?? Input.Created_At;
        // Hours become a TimeSpan, so 1.5 rounded hours gives a 90-minute duration.
        result.Original.Duration = TimeSpan.FromHours((double)Input.Rounded_Hours);
        result.Original.HourlyRate = Input.Billable_Rate ?? decimal.Zero;
        result.Original.IsBillable = Input.Billable;
        // A null rate makes the product null, so the total falls back to zero; a rate of 200 for
        // 1.5 hours gives 300.
        result.Original.Total.Override = (Input.Billable_Rate * Input.Rounded_Hours) ?? decimal.Zero;
        result.Original.Parent = PolymorphicIds.From($"{Input.Project?.Id}", MigrationDbContextTables.MatterPacket);
        result.Original.ArInvoice.Id = billingStatus;
        result.Original.User.Id = $"{Input.User?.Id}";

        result.Original.Created.At = Input.Created_At;
        result.Original.Updated.At = Input.Updated_At;

        result.Source.Content = Serialize(Input);

        yield return result.Create();
    }
    protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token) =>
        Cache;
}
