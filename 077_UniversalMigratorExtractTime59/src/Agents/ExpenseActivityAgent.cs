/*
 * Turns each legacy expense activity record from the cached CSV query into zero or more expense
 * activity packets, one for each invoice that the record's line items point to. When no line item
 * names an invoice, the record is handled once under the placeholder invoice "unknown". Each
 * packet id combines the record id with the invoice id, so an activity billed on two invoices
 * yields two separate packets. Invoices rejected by the include filter are skipped.
 */
using System.Text.Json;

namespace UniversalMigrator.Extract.Time59.Agents;

using Conversion = UniversalMigrator.Storage.ExpenseActivityPacket;
using CsvRecord = UniversalMigrator.Connectivity.Time59.Legacy.ExpenseActivity;


internal class ExpenseActivityAgent : Agent<CsvRecord, Include_Any>
{
	public required Include_ExpenseActivity          Include_ExpenseActivity { protected get; init; }
	public required Common.Time59.Caching.ExpenseActivityCsvQuery   Cache                   { protected get; init; }
	public required Legacy.InvoiceItemCache_ByExpenseActivityId LineItems { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CsvRecord Input, QueryExtractorInputContext InputContext)
	{
		var sourceId = $"{Input.Id}";

		// Gathers the non-blank invoice ids of the line items indexed under this activity's id.
		var invoiceIds = new List<string>
		{
			LineItems.ByIds[Input.Id].Select(x => $"{x.InvoiceId}").WhereIsNotBlank(),
		};

		// Without this placeholder, an activity with no invoiced line items would produce no
		// packet at all; the include filter still judges the placeholder like any other id.
		if (invoiceIds.IsEmpty())
		{
			invoiceIds.Add("unknown");
		}

		foreach (var invoiceId in invoiceIds)
		{
			if (Include_ExpenseActivity.Includes_Invoice(invoiceId) == false)
			{
				continue;
			}

			// Matter, invoice, template and user are stored only as string ids for later linking,
			// and the whole input record is serialized into Source.
			var value = new Frame<Conversion>
			{
				Original =
				{
					Id                        = Frame.AggregateId(sourceId, invoiceId),
					Description               = Input.Description,
					Date                      = Input.Date,
					Total                     = { Override = Input.Total_Override },
					Unit                      = { Rate     = Input.UnitPrice, Count = Input.Quantity },
					Parent                    = { Type     = MigrationDbContextTables.MatterPacket, Id = $"{Input.MatterId}" },
					ArInvoice                 = { Id       = invoiceId },
					ExpenseActivityTemplate = { Id       = $"{Input.ExpenseActivityTemplateId}" },
					User                      = { Id       = $"{Input.UserId}" },
				},
				Source =
				{
					Content = Serialize(Input),
				},
			};

			yield return value.Create();
		}
	}

	protected override IAsyncEnumerable<CsvRecord> GetItemsAsync(CancellationToken Token) => Cache;
}
