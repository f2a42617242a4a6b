/*
 * Reads flat fee entries from the injected query and keeps only those whose invoice id passes the
 * invoice filter. For each kept entry it yields one fee activity frame, parented to its project as
 * a matter; unlike the expense agent, it sets no activity kind.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Turns each flat fee entry of the projects into a fee activity on its matter.
/// </summary>
internal class ActivityFeeEntryAgent : Agent<FlatFeeEntryJson, Include_FeeActivity>
{
	public required FeeActivityApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(FlatFeeEntryJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// The invoice id is formatted once and reused for both the filter and the invoice link, so
		// both always see the same text.
		var InvoiceId = $"{Input.InvoiceId}";

		if (Options.Includes_Invoice(InvoiceId))
		{
			yield return new Frame<FeeActivityPacket>
			{
				Original =
				{
					Id = $"{Input.Id}",
					Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket),
					User = { Id = $"{Input.User?.Id}" },
					ArInvoice = { Id = InvoiceId },
					Description = Input.Description.Coalesce(),
					IsBillable = Input.IsBillable,
					Date = Input.Date,
					Unit =
					{
						Kind = Input.Units.Coalesce(),
						Count = Input.Quantity ?? 0,
						Rate = Input.Price ?? Input.DefaultPrice ?? 0,
					},
					Created = { At = Input.CreateDate },
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.Create();
		}
	}

	/// <summary>
	/// The query itself is the item stream; the cancellation token given here is not passed on to
	/// it.
	/// </summary>
	protected override IAsyncEnumerable<FlatFeeEntryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
