/*
 * Streams expense activity records from the injected query and turns each record whose invoice
 * passes the include filter into one expense activity packet frame. The base agent pulls items
 * through GetItemsAsync, which returns the query object as is, and then calls ConvertItemAsync for
 * each record, which yields one frame or nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;
using Framework.Extensions;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class ExpenseActivityAgent : Agent<ExpenseActivityJson, Include_Any>
{
	public required Include_ExpenseActivity Include_ExpenseActivity
		{ protected get; init; }

	public required ExpenseActivityApiQuery Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (ExpenseActivityJson Input, QueryExtractorInputContext InputContext)
	{
		// Null ids, including those of an absent invoice, matter or account, become empty strings,
		// so the filter and the packet always get a non-null value.
		var SourceId        = Input.Id ?? string.Empty;
		var SourceInvoiceId = Input.Invoice?.Id ?? string.Empty;
		var SourceMatterId  = Input.Matter?.Id ?? string.Empty;
		var SourceUserId    = Input.Account?.Id ?? string.Empty;

		if(Include_ExpenseActivity.Includes_Invoice(SourceInvoiceId))
		{
			// The total overrides with the source amount while the unit count is fixed at 1, and
			// the raw record is kept serialized as source content.
			var Target = new Frame<ExpenseActivityPacket>
			{
				Original =
				{
					Id          = SourceId,
					Description = Input.Description ?? string.Empty,
					Date        = Input.Date,
					Total       = { Override = Input.Amount },
					Unit        = { Count    = 1m },
					Parent      = PolymorphicIds.From(SourceMatterId, MigrationDbContextTables.MatterPacket),
					ArInvoice   = { Id       = SourceInvoiceId },
					User        = { Id       = SourceUserId },
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.Create();

			yield return Target;
		}
	}

	protected override IAsyncEnumerable<ExpenseActivityJson> GetItemsAsync (CancellationToken Token) => Cache;
}
