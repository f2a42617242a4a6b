/*
 * Converts each cached invoice into up to two packets that share one id built from client, matter,
 * date and display number. The first is an AR invoice with due date, billed total and outstanding
 * amount, and the second relates that invoice to its matter. Each packet is gated by its own
 * include option, so either, both or neither may be emitted.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

internal class InvoiceAgent : Agent<Invoice, Include_Any>
{
	public required Include_ArInvoice Include_ArInvoice
	{
		protected get;
		init;
	}

	public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter
	{
		protected get;
		init;
	}

	public required InvoiceCache Cache
	{
		protected get;
		init;
	}

	public required OutstandingBalanceCache OutstandingBalances
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Invoice Input, QueryExtractorInputContext InputContext)
	{
		var instanceId = InvoiceId(Input.ClientCode, Input.MatterCode, Input.Date, Input.Display_Number);
		var clientMatterId = GetMatterId(Input.ClientCode, Input.MatterCode);
		var clientMatterTableName = MigrationDbContextTables.MatterPacket;

		if (Include_ArInvoice.IsEnabled())
		{
			var outstanding = 0m;

			// The outstanding balance is matched by display number alone. An invoice with no entry
			// keeps outstanding at 0 even if Billed is, say, 500.
			if (OutstandingBalances.ByDisplayNumber.TryGetValue(Input.Display_Number, out var balance))
			{
				outstanding = balance.Unpaid;
			}
			
			// The invoice date serves as the due date, converted to the target time zone.
			var frame = new Frame<ArInvoicePacket>
			{
				Original =
				{
					Id = instanceId,
					DisplayOrder = Input.Display_Number,
					ReferenceCode = $"{Input.Display_Number}",

					Due =
					{
						At = Input.Date.WithTimeZone(TargetTimeZone.Value)
					},
					Outstanding =
					{
						Override = outstanding
					},
					Total =
					{
						Override = Input.Billed
					}
				}
			};

			yield return frame.Create();
		}

		if (Include_ArInvoiceRelatedMatter.IsEnabled())
		{
			// The invoice id is used both as this packet's id and as its invoice reference, giving
			// one relation per invoice.
			var frame = new Frame<ArInvoiceRelatedEntityPacket>()
			{
				Original =
				{
					Id = instanceId,
					ArInvoice =
					{
						Id = instanceId
					},
					RelatedTo = PolymorphicIds.From(clientMatterId, clientMatterTableName)
				}
			};
			yield return frame.Create();
		}
	}

	protected override IAsyncEnumerable<Invoice> GetItemsAsync(CancellationToken Token) => Cache;
}
