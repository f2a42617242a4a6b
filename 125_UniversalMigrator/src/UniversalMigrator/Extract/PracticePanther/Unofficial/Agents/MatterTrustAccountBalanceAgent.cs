using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

#pragma warning disable CS1591 // Documentation

// Trust Account Balance is defined at the matter level and represents the balance of the trust account for that matter in addition to the total account balance defined at the practice level.
// https://help.practicepanther.com/en/articles/5098213-understanding-matter-trust-amounts
internal class MatterTrustAccountBalanceAgent : Agent<MatterListJson, Include_MatterTrustAccountBalance>
{
	public required MatterListApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterListJson Input, QueryExtractorInputContext InputContext)
	{
		// The matter's own ID is reused as the record ID, giving one trust balance record per
		// matter; a zero balance is still written.
		var Output = new Frame<GlActivityPacket>
		{
			Original =
			{
				Id = Input.Guid ?? throw new InvalidOperationException("Matter ID is null"),
				Amount = Input.TrustBalance,
				Parent = PolymorphicIds.From(Input.Guid ?? throw new InvalidOperationException("Matter ID is null"), MigrationDbContextTables.MatterPacket),
			},
			Source = { Content = Serialize(Input) }
		}.Create();

		yield return Output;
	}

	protected override IAsyncEnumerable<MatterListJson> GetItemsAsync(CancellationToken Token)
	{
		// Unlike notes, matters are not filtered, so any matter without an ID throws during
		// conversion instead of being skipped.
		return Cache;
	}
}
