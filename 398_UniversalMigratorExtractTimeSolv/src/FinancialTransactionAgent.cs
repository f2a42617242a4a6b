/*
 * Turns each cached TimeSolv trust transaction into a general-ledger activity packet attached to a
 * matter. ConvertItemAsync yields one frame per transaction, and only while the matter trust
 * balance include is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.TimeSolv.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class FinancialTransactionAgent :
	Agent<TrustTransactionJson, Include_Any>
{
	public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { protected get; init; }

	public required TrustTransactionApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(TrustTransactionJson Input, QueryExtractorInputContext InputContext)
	{
		var Id = $"{Input.Id}";

		if (Include_MatterTrustAccountBalance.IsEnabled())
		{
			// The amount's sign is reversed, so a transaction of 100 is stored as -100. Parent
			// points at the matter packet keyed by the transaction's ProjectId as text.
			yield return new Frame<GlActivityPacket>
			{
				Original =
				{
					Id = Id,
					ReferenceCode = Input.Reference.Coalesce(),
					Description = Input.Notes.Coalesce(),
					Date = Input.Date,
					Amount = Input.Amount * -1,
					Parent = PolymorphicIds.From($"{Input.ProjectId}", MigrationDbContextTables.MatterPacket)
				},
				Source =
				{
					Content = Serialize(Input)
				}
			}.WithMeta(Input).Create();
		}
	}

	protected override IAsyncEnumerable<TrustTransactionJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
