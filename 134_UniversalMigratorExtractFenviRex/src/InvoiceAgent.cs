/*
 * Turns each invoice item from the injected query into two kinds of frame, each gated by its own
 * include switch. The first is a receivable invoice packet, skipped for deleted invoices. The
 * second is one invoice-to-matter link per linked action id. The status check applies only to the
 * invoice packet, so a deleted invoice still yields its link frames.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.FenviRex.Agents;
using CYNOVIA.FenviRex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenviRex.Agents;

internal class InvoiceAgent : Agent<InvoiceJson, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }
	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }
	public required InvoiceApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceJson Input, QueryExtractorInputContext InputContext)
	{
		var IdValue = $"{Input.Id}";

		if (Include_ArInvoice.IsEnabled() && Input.Status is not InvoiceJsonStatus.Deleted)
		{
			// For example, 300 still due and 700 paid give an outstanding amount of 300 and a
			// total of 1000.
			yield return new Frame<ArInvoicePacket>
			{
				Original =
				{
					Id = IdValue,
					ReferenceCode = Input.OurReference ?? string.Empty,
					Due = { At = Input.DueDate },
					Outstanding = { Override = Input.TotalDue },
					Total = { Override = Input.TotalDue + Input.TotalPaid },
					Created = { At = Input.CreatedTimestamp },
					Updated = { At = Input.ModifiedTimestamp }
				},
				Source = { Content = Serialize(Input) }
			}.CreateIfValid();
		}
		if (Include_ArInvoiceRelatedMatter.IsEnabled())
		{
			var ForeignKeyActions = Input.Links?.Action;

			// When Links or its action list is missing, ForeignKeyActions is null and goes through
			// EmptyIfNull before the loop.
			foreach (var ForeignKeyAction in ForeignKeyActions.EmptyIfNull())
			{
				// A null entry in the list is kept as an empty action id, not skipped.
				var ActionId = ForeignKeyAction ?? string.Empty;
				var ForeignKeyMatterTable = MigrationDbContextTables.MatterPacket;

				// The link's own id is built from both the invoice id and the action id. The
				// related entity is always looked up in the matter table.
				yield return new Frame<ArInvoiceRelatedEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(IdValue, ActionId),
						ArInvoice = { Id = IdValue },
						RelatedTo = PolymorphicIds.From(ActionId, ForeignKeyMatterTable)
					}
				}.CreateIfValid();
			}
		}
	}
	protected override IAsyncEnumerable<InvoiceJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
