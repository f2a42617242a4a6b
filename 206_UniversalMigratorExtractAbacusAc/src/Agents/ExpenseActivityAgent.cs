/*
 * Turns each ledger row into at most one expense activity packet, keyed by the ledger id and
 * linked to its matter, its invoice and its expense template. A row is emitted only when the
 * options include its computed invoice id and Include accepts it. Include uses the template cache
 * supplied through Templates to drop fee entries.
 */
namespace UniversalMigrator.Extract.AbacusAccounting.Agents;

using System.Collections.Generic;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;
using UniversalMigrator.Storage;

internal class ExpenseActivityAgent : Agent<Ledger, Include_ExpenseActivity>
{
	public required ExpenseActivityTemplateCache Templates
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Ledger Input, QueryExtractorInputContext InputContext)
	{
		var instanceId = $"{Input.Id}";
		var clientMatterId = GetMatterId(Input.ClientCode, Input.MatterCode);
		var clientMatterTableName = MigrationDbContextTables.MatterPacket;
		// The invoice id is built with the same InvoiceId helper and parts that InvoiceAgent uses,
		// so the expense refers to that invoice's packet id.
		var invoiceId = InvoiceId(Input.ClientCode, Input.MatterCode, Input.Invoice_Date, Input.Invoice_DisplayNumber);

		if (
			Options.Includes_Invoice(invoiceId) &&
			Include(Input))
		{
			var frame = new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Id = instanceId,
					Description = Input.Text,
					Date = Input.Date.WithTimeZone(TargetTimeZone.Value),
					Total =
					{
						Override = Input.Amount
					},

					Parent = PolymorphicIds.From(clientMatterId, clientMatterTableName),

					ArInvoice =
					{
						Id = invoiceId
					},

					ExpenseActivityTemplate =
					{
						Id = Input.ExpenseActivityTemplateId ?? DeliberatelyInvalidId
					}
					,
				}
			};

			yield return frame.Create();
		}
	}

	private bool Include(Ledger Input)
	{
		// Credits are always excluded. A debit is dropped only when its template is found and
		// typed Fees, so a template id missing from the cache keeps the row.
		var result = Input.IsDebit;

		if (result)
		{
			var templateId = Input.ExpenseActivityTemplateId;
			var template = Templates.ById.TryGetValue(templateId, (ExpenseActivityTemplate)null);
			var isFeeTemplate = template?.Type == ExpenseActivityTemplateType.Fees;

			if (isFeeTemplate)
			{
				result = false;
			}
		}

		return result;
	}
}
