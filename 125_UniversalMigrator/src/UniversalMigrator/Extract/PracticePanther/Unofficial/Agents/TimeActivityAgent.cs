/*
 * Converts each cached time activity into one time activity packet, but only when the options
 * include the invoice the entry is billed on. Entries that fail that check yield nothing.
 */
namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class TimeActivityAgent 
    : Agent<TimeActivityListJson, Include_TimeActivity>
{

    public required TimeActivityListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityListJson Input, QueryExtractorInputContext InputContext)
    {
        // A time entry with no sale document item gets an empty invoice id, and that empty id is
        // what gets checked against the options.
        string invoiceId = Input.SaleDocumentItem?.Guid ?? string.Empty;

        if (Options!.Includes_Invoice(invoiceId))
        {
            // Takes the first non-blank of the entry description, the sale item name and the
            // product name. For example, a blank description with item name "Consult" gives
            // "Consult".
            string description = new[] 
            { 
                Input.Description, 
                Input.SaleDocumentItem?.Name, 
                Input.Product?.Name 
            }.WhereIsNotBlank().Coalesce();

            Frame<TimeActivityPacket> frame = new()
            {
                Original =
                {
                    Id = Input.Guid,
                    Description = description,
                    Date = Input.Date,
                    Duration = TimeSpan.FromHours((double)Input.Hours),
                    HourlyRate = Input.HourlyRate,
                    IsBillable = Input.Status != BillableEntryStatus.Non_Billable,
                    Total =
                    {
                        Override = Input.Total
                    },
                    Parent = PolymorphicIds.From(Input.Project?.Guid ?? string.Empty, MigrationDbContextTables.MatterPacket),
                    ArInvoice =
                    {
                        Id = invoiceId
                    },
                    User =
                    {
                        Id = Input.User?.Guid ?? string.Empty
                    },
                    Created =
                    {
                        At = Input.CreatedDate,
                        By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? string.Empty)
                    }
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            };

            yield return frame.Create();
        }

        yield break;
    }

    /// <summary>
    /// Returns the whole cache unfiltered; invoice selection happens per item in ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<TimeActivityListJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
