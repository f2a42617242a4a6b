/*
 * Turns each time activity record into a time activity packet when the include setting accepts the
 * record's invoice id. The packet links to its matter, invoice, task template and user by
 * formatted ids. Its total depends on whether an invoice id is present.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class TimeActivityAgent : Agent<TimeActivityJson, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }

	public required TimeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TimeActivityJson Input, QueryExtractorInputContext InputContext)
	{
		string id = $"{Input.Id}";
		string matterId = $"{Input.ProjectId}";
		// InvoiceId goes through ZeroIsNull before formatting, and a null formats as an empty
		// string.
		string invoiceId = $"{Input.InvoiceId.ZeroIsNull()}";
		if (Include_TimeActivity.Includes_Invoice(invoiceId))
		{
			// Billed entries use the billed amount, others the total: invoice "512", billed 90,
			// total 100 gives 90.
			decimal total = (invoiceId.IsNotBlank()) ? Input.BilledAmount : Input.TotalAmount;
			Frame<TimeActivityPacket> value = new()
			{
				Original =
				{
					Id = id,
					Description = Input.Notes.Coalesce(),
					Date = Input.Date,
					Duration = TimeSpan.FromHours(Input.Duration),
					HourlyRate = Input.Rate,
					Total = { Override = total },
					Parent = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
					ArInvoice = { Id = invoiceId },
					TimeActivityTemplate = { Id = $"{Input.TaskCodeId}" },
					User = { Id = $"{Input.FirmUserId}" }
				},
				Source = { Content = Serialize(Input) }
			};
			Frame<TimeActivityPacket> resource = value.WithMeta(Input).Create();
			yield return resource;
		}
	}

	protected override IAsyncEnumerable<TimeActivityJson> GetItemsAsync(CancellationToken Token)
	{
		return this.Cache;
	}
}
