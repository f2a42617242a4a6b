using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents;

/// <summary>
/// Each trust balance of a matter becomes a balance entry on the matter, in the bank account that
/// the bank account agent writes under the same id; one per matter and account.
/// </summary>
internal class MatterTrustBalanceAgent : Agent<MatterTrustBalance, Include_MatterTrustAccountBalance>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterTrustBalance Input, QueryExtractorInputContext InputContext)
	{
		var MatterId = $"{Input.MatterId}";

		yield return new Frame<GlActivityPacket>
		{
			Original =
			{
				Id = Frame.AggregateId(MatterId, Input.BankAccountId),
				Amount = Input.Balance,
				Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
				GlBankAccount = { Id = Input.BankAccountId },
			},
		}.CreateIfValid();
	}
}
