/*
 * Turns each LeanLaw invoice record read from the invoice query into migration packets: the
 * invoice itself, a link to its client contact and one link per distinct matter. Each kind of
 * packet is produced only when its include flag is enabled. All packets from one record share the
 * same invoice id, so the links point at the invoice packet.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
	required public Include_ArInvoice Include_ArInvoice
	{
		protected get;
		init;
	}
	required public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact
	{
		protected get;
		init;
	}
	required public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
	{
		protected get;
		init;
	}
	required public InvoiceApiQuery Cache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		InvoiceJson Input,
		QueryExtractorInputContext InputContext
	)
	{
		// The id is worked out once so that the invoice and every link packet reference the same
		// invoice, even when the source id is missing and Frame.RandomId() is used.
		var invoice_id = Input.Id ?? Frame.RandomId();

		// Invoice
		if (FlagOptions.IsEnabled(Include_ArInvoice))
		{
			var output = new Frame<ArInvoicePacket>()
			{
				Original =
				{
					Status = Input.State?.Draft is true ? PacketStatus.Draft : PacketStatus.Valid,
					Id = invoice_id,
					ReferenceCode = Input.Reference ?? Frame.RandomId(),
					Due = { At = Input.Due },
					Issued = { At = Input.InvoiceDate },
					Outstanding = { Override = Input.State?.Balance ?? 0 },
					Total = { Override = Input.Totals?.BilledAmount ?? 0 },
					Created = { At = Input.Created }
				},
				Source = { Content = Serialize(Input) }
			}.Create();

			yield return output;
		}

		// Related Invoice Contact
		if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedContact))
		{
			var contact_id = Input.Client?.Id ?? Frame.RandomId();
			var table = MigrationDbContextTables.ContactPacket;

			// The contact link reuses the invoice id as its own id and is built with
			// CreateIfValid, unlike the matter links, which use Create.
			var output = new Frame<ArInvoiceRelatedEntityPacket>() { Original = { Id = invoice_id, ArInvoice = { Id = invoice_id }, RelatedTo = PolymorphicIds.From(contact_id, table) } }.CreateIfValid();
			yield return output;
		}

		// Related Invoice Matter
		if (FlagOptions.IsEnabled(Include_ArInvoiceRelatedMatter))
		{
			var matter_list = new List<string?>() { Input.Matter?.Id };
			// The ids of Input.Matters are appended after the single Matter id; a null collection
			// adds nothing.
			matter_list.Add(Input.Matters.EmptyIfNull().Select(x => x.Id));

			// For example, Matter "m1" with Matters ["m1","m2",null] leaves ["m1","m2"], giving
			// two link packets.
			var matter_ids =
					matter_list
						.WhereIsNotBlank()
							.Distinct().ToList();

			foreach (var matter_id in matter_ids)
			{
				// Combining the invoice and matter ids gives each matter link of one invoice its
				// own id.
				var output = new Frame<ArInvoiceRelatedEntityPacket>() { Original = { Id = Frame.AggregateId(invoice_id, matter_id), ArInvoice = { Id = invoice_id }, RelatedTo = PolymorphicIds.From(matter_id, MigrationDbContextTables.MatterPacket) } }.Create();
				yield return output;
			}
		}
	}

	protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync
	(
		CancellationToken Token
	)
	{
		return Cache;
	}
}
