/*
 * Turns time entries into time-activity packets. GetItemsAsync hands the injected Cache query to
 * the base agent, and ConvertItemAsync then yields at most one packet per entry. An entry passes
 * only when the time-activity option includes its bill id. Its amount is rate times duration in
 * hours. Its parent is the matter, its invoice is the bill, and the user and activity template are
 * linked by their ids.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.TimeEntries.MatterTimeEntries;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;
using MatterTimeEntryJson = UniversalMigrator.Connectivity.FirmCentral.TimeEntries.MatterTimeEntries.MatterTimeEntryJson;
using TimeSpan = System.TimeSpan;

// ReSharper disable TooManyChains
// ReSharper disable RedundantToStringCall
// ReSharper disable InconsistentNaming
#pragma warning disable CS8354, CA1822

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class TimeActivityAgent : Agent<MatterTimeEntryJson, Include_Any>
{
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    public required TimeActivityApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTimeEntryJson Input,
        QueryExtractorInputContext InputContext)
    {
        // The description is built from the external narrative and the activity description after
        // blank values are dropped. The narrative is listed first.
        var bs = new[] {Input.ExternalNarrative, Input.ActivityDescription}.WhereIsNotBlank().Coalesce();
        var rate = Input.Rate ?? 0;
        var duration = TimeSpan.FromSeconds((double) (Input.Duration ?? 0));
        // The total is rate × hours, for example a rate of 150 with a duration of 5400 seconds
        // (1.5 h) gives 225. A missing rate or duration makes the total 0.
        var total = rate * (decimal) duration.TotalHours;
        // Only entries flagged as billed get a bill id. Unbilled entries, or entries whose flag is
        // null, keep the default id, and that default is what the invoice check below receives.
        var fcBillId = Input.IsBilled == true ? FirmCentralHelpers.SafeFirmCentralId(Input.BillId ?? default) : default;

        // When the option excludes this bill id, the entry yields nothing and produces no packet.
        if (((ActivityEngineOption)Include_TimeActivity).Includes_Invoice(fcBillId))
        {
            var Data = new Frame<TimeActivityPacket>();
            Data.Original.Id = FirmCentralHelpers.SafeFirmCentralId(Input.Id ?? default);
            Data.Original.Description = bs;
            Data.Original.Date = Input.Date;
            Data.Original.Duration = duration;
            Data.Original.HourlyRate = Input.Rate ?? 0;
            // A missing billable flag is treated as billable.
            Data.Original.IsBillable =  Input.IsBillable ?? true;
            // The computed total goes into Override rather than being left for the packet to
            // derive.
            Data.Original.Total.Override = total;
            Data.Original.Parent = PolymorphicIds.From(FirmCentralHelpers.SafeFirmCentralId(Input.MatterId ?? default), MigrationDbContextTables.MatterPacket);
            Data.Original.ArInvoice.Id = fcBillId;
            Data.Original.TimeActivityTemplate.Id = FirmCentralHelpers.SafeFirmCentralId(Input.ActivityId ?? default);
            Data.Original.User.Id = FirmCentralHelpers.SafeFirmCentralId(Input.UserId ?? default);
            Data.Source.Content = Serialize(Input);
            yield return Data.Create();
        }
    }

    protected override IAsyncEnumerable<MatterTimeEntryJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
