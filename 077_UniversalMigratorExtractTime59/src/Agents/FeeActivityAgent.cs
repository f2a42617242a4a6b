/*
 * Maps each legacy fee activity record from the cached CSV query to one fee activity packet,
 * linked to its matter and its invoice. Records whose invoice the include filter rejects produce
 * nothing.
 */
using System.Text.Json;

namespace UniversalMigrator.Extract.Time59.Agents;

using Conversion = FeeActivityPacket;
using CsvRecord = Connectivity.Time59.Legacy.FeeActivity;


internal class FeeActivityAgent : Agent<CsvRecord, Include_Any>
{
	public required  Include_FeeActivity     Include_FeeActivity { protected get; init; }
	public required Common.Time59.Caching.FeeActivityCsvQuery Cache             { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CsvRecord Input, QueryExtractorInputContext InputContext)
	{
		var sourceId  = $"{Input.Id}";
		// Unlike expense activities, the invoice id comes straight from the record, with no line
		// item lookup and no placeholder.
		var invoiceId = $"{Input.InvoiceId}";
		if (Include_FeeActivity.Includes_Invoice(invoiceId) == false)
		{
			yield break;
		}

		var value = new Frame<Conversion>
		{
			Original =
			{
				Id       = sourceId,
				Description = Input.Description,
				Unit     = { Rate   = Input.Rate, Count   = decimal.One },
				Parent   = PolymorphicIds.From($"{Input.MatterId}", MigrationDbContextTables.MatterPacket),
				ArInvoice = { Id  = invoiceId },
			},
			Source =
			{
				Content = Serialize(Input),
			},
		};

		yield return value.Create();
	}

	protected override IAsyncEnumerable<CsvRecord> GetItemsAsync(CancellationToken Token) => Cache;
}
