/*
 * Maps cached PracticePanther fee activity records to FeeActivityPacket frames, taking items
 * straight from the required Cache. Each record yields at most one packet, and only when the
 * options include its invoice.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

class FeeActivityAgent : Agent<FeeActivityListJson, Include_FeeActivity>
{
    public required FeeActivityListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(FeeActivityListJson Input, QueryExtractorInputContext InputContext)
    {
        // The invoice filter and ArInvoice.Id both fall back to "A" when the record has no sale
        // document item.
        if (Options.Includes_Invoice(Input.SaleDocumentItem?.Guid ?? "A"))
        {
            // Unlike expenses, the description is copied as is with no fallback, and only Total is
            // set, with no unit rate or count.
            var frame = new Frame<FeeActivityPacket>
            {
                Original = {
					Id = Input.Guid,
					Description = Input.Description,
					Date = Input.Date,
					IsBillable = (Input.Status != BillableEntryStatus.not_billable),
					Total = {
						Override = Input.Total,
					},
					Parent = PolymorphicIds.From(Input.Project?.Guid ?? "A", MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = Input.SaleDocumentItem?.Guid ?? "A" },
					User = { Id = Input.User?.Guid ?? "A" },
					Created = {
						At = Input.CreatedDate,
						By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? "A"),
					},
				},
                Source =
				{
					Content = Serialize(Input),
				},
            };
            yield return frame.Create();
        }
    }

    protected override IAsyncEnumerable<FeeActivityListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
