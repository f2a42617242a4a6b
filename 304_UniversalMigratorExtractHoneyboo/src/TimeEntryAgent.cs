/*
 * Converts each time entry from the Cache query into one time-activity packet, linked to a matter
 * through its project id. Whether the packet is produced is decided by the include flag, given the
 * invoice id worked out per entry.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Caching;

namespace UniversalMigrator.Extract.Honeybook.Agents;

internal class TimeEntryAgent : Agent<TimeEntryJson, Include_Any>
{
    #region Flag Options
    public required Include_TimeActivity Include_TimeActivity { protected get; init; }
    #endregion
    #region Queries
    public required TimeEntryApiQuery Cache { protected get; init; }
    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeEntryJson Input, QueryExtractorInputContext InputContext)
    {
        string timeEntryId = Input.Id ?? "";
        // Invoiced entries get a new random GUID as their invoice id on every conversion, so it is
        // not taken from the source data; entries not invoiced keep an empty string.
        string? invoiceId = "";
        if (Input.Invoiced_At.HasValue)
        {
            _ = Input.Invoiced_At.Value.WithTimeZone();
            invoiceId = Guid.NewGuid().ToString();
        }
        // Hours become a duration, so 1.5 gives 1 hour 30 minutes; missing hours give zero.
        TimeSpan duration = default;
        if (Input.Hours != null)
            duration = TimeSpan.FromHours((double) Input.Hours);

        // Missing rate and total become 0 and a missing billable flag becomes false.
        if (Include_TimeActivity.Includes_Invoice(invoiceId))
            yield return new Frame<TimeActivityPacket>
            {
                Original =
                {
                    Id = timeEntryId,
                    Description = Input.Description ?? "",
                    Date = Input.Completed_On.WithTimeZone(),
                    Duration = duration,
                    HourlyRate = Input.Rate ?? 0,
                    IsBillable = Input.Billable ?? false,
                    Total = { Override = Input.Total_Amount ?? 0 },
                    Parent = PolymorphicIds.From(Input.Project_Id ?? "", MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = invoiceId ?? ""
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                },
            }.CreateIfValid();
    }

    /// <summary>
    /// Entries come straight from the Cache query.
    /// </summary>
    protected override IAsyncEnumerable<TimeEntryJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
