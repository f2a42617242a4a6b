/*
 * Streams fee activity records from the injected query and turns each record whose invoice passes
 * the include filter into one fee activity packet frame, keeping the serialized record as source
 * content. A record that is filtered out yields nothing.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.LeanLaw;
using UniversalMigrator.Connectivity.LeanLaw;
using UniversalMigrator.Storage;
using Framework.Extensions;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

internal class FeeActivityAgent : Agent<FeeActivityJson, Include_Any>
{
	public required Include_FeeActivity Include_FeeActivity
		{ protected get; init; }

	public required FeeActivityApiQuery Cache
		{ protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync (FeeActivityJson Input, QueryExtractorInputContext InputContext)
	{
		// Missing ids become empty strings, so the invoice check and the packet fields never see
		// null.
		var SourceId        = Input.Id ?? string.Empty;
		var SourceInvoiceId = Input.Invoice?.Id ?? string.Empty;
		var SourceMatterId  = Input.Matter?.Id ?? string.Empty;
		var SourceUserId    = Input.Account?.Id ?? string.Empty;

		if(Include_FeeActivity.Includes_Invoice(SourceInvoiceId))
		{
			// The mapping matches the expense agent except that no unit count is set, and the
			// parent is a matter reference built from the matter id.
			var Target = new Frame<FeeActivityPacket>
			{
				Original =
				{
					Id          = SourceId,
					Description = Input.Description ?? string.Empty,
					Date        = Input.Date,
					Total       = { Override = Input.Amount },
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

	protected override IAsyncEnumerable<FeeActivityJson> GetItemsAsync (CancellationToken Token) => Cache;
}
