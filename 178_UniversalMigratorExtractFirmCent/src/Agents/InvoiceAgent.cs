/*
 * Turns each invoice balance record into as many as two packets: an AR invoice, and an entity
 * linking that invoice to its matter. Each packet has its own include switch, so one record yields
 * zero, one or two results. Both packets take their id from the sanitized BillId, and
 * ConvertItemAsync consumes records that GetItemsAsync returns from the cache.
 */
#nullable enable

namespace UniversalMigrator.Extract.FirmCentral.Agents;

using Connectivity.FirmCentral.InvoiceBalances;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.FirmCentral.Legacy.FirmCentralHelpers;

internal class InvoiceAgent : Agent<InvoiceBalanceJson, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice { protected get; init; }

	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

	public required InvoiceApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(InvoiceBalanceJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.BillId ?? "");
		string MatterId = Legacy.FirmCentralHelpers.SafeFirmCentralId(Input.MatterId ?? "");

		if (Include_ArInvoice.IsEnabled(false))
		{
			// Only the exact text VOIDED marks the invoice as deprecated. string.Equals is ordinal
			// and case-sensitive, so "Voided" stays Active.
			PacketStatus Status = PacketStatus.Active;

			if (Input.Status.AsText().Equals("VOIDED"))
			{
				Status = PacketStatus.Deprecated;
			}

			// The invoice number serves both as display order and, formatted as text, as the
			// reference code. Null amounts become zero overrides.
			Frame<ArInvoicePacket> Invoice = new()
			{
				Original =
				{
					Status = Status,
					Id = Id,
					DisplayOrder = Input.InvoiceNumber,
					ReferenceCode = $"{Input.InvoiceNumber}",
					Due =
					{
						At = Input.InvoiceDate,
					},
					Outstanding =
					{
						Override = Input.Outstanding ?? 0.00m,
					},
					Total =
					{
						Override = Input.Total ?? 0.00m,
					},
				},
			};

			Invoice.Source.Content = Serialize(Input);

			yield return Invoice.Create();
		}

		if (Include_ArInvoiceRelatedMatter.IsEnabled(false))
        {
	        // The link reuses the invoice id for its own id and for its ArInvoice, and points at
	        // the matter packet through a polymorphic id.
	        Frame<ArInvoiceRelatedEntityPacket> ArInvoiceRelatedEntity = new()
	        {
		        Original =
		        {
			        Id = Id,
			        ArInvoice = { Id = Id },
			        RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
		        },
	        };

	        yield return ArInvoiceRelatedEntity.Create();
        }
	}

	protected override IAsyncEnumerable<InvoiceBalanceJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
