/*
 * Turns cached PracticePanther expense activity records into ExpenseActivityPacket frames.
 * GetItemsAsync hands the base Agent the required Cache as its item stream, and ConvertItemAsync
 * maps each record to at most one packet, skipping records whose invoice the options exclude.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

class ExpenseActivityAgent : Agent<ExpenseActivityListJson, Include_ExpenseActivity>
{
    public required ExpenseActivityListApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ExpenseActivityListJson Input, QueryExtractorInputContext InputContext)
    {
        // A record with no sale document item passes "A" as its invoice id, and that same value is
        // written to ArInvoice.Id below.
        if (Options.Includes_Invoice(Input.SaleDocumentItem?.Guid ?? "A"))
        {
            // Candidates reach Coalesce in this order: the record's own description, then the
            // invoice line name, then the accounting account name.
            var values = new[] {
				Input.Description,
				Input.SaleDocumentItem?.Name,
				Input.AccountingAccount?.Name
				};
            var description = values.WhereIsNotBlank().Coalesce();
            
            // IsBillable is true for every status except not_billable; Total.Override keeps
            // TotalAmount even though Rate and Count are also stored.
            var frame = new Frame<ExpenseActivityPacket>
            {
                Original = {
					Id = Input.Guid,
					Description = description,
					Date = Input.Date,
					IsBillable = (Input.Status != BillableEntryStatus.not_billable),
					Total = { Override = Input.TotalAmount },
					Unit = {
						Rate = Input.Amount,
						Count = Input.Qty,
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
            // Source.Content holds the serialized input record alongside the mapped packet.
            yield return frame.Create();
        }
    }

    protected override IAsyncEnumerable<ExpenseActivityListJson> GetItemsAsync(CancellationToken Token) => Cache;
}
