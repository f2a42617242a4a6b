/*
 * Turns each legacy trust transaction into general-ledger packets that share one id derived from
 * the transaction's Id. A GlTransactionPacket is yielded only when the matter trust balance
 * include is on, and a GlActivityPacket is yielded every time.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class TrustTransactionAgent : Agent<TrustTransaction, Include_Any>
{
	public required Include_MatterTrustAccountBalance Include_MatterTrustAccountBalance { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		TrustTransaction Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetTrustTransactionId(Input.Id);

		// Treated as off unless configured.
		if (Include_MatterTrustAccountBalance.IsEnabled(Default: false))
		{
			var Packet = new GlTransactionPacket()
			{
				Id = Id,
				Description = Input.Description,
			}.CreateIfValid();
			yield return Packet;
		}

		{
			// A missing Amount becomes zero, and GlTransaction points at the shared id even when
			// no transaction packet was yielded above.
			var Packet = new GlActivityPacket()
			{
				Id = Id,
				Description = Input.Description,
				Amount = Input.Amount ?? default,
				Parent = PolymorphicIds.From(Input.MatterId, MigrationDbContextTables.MatterPacket),
				GlBankAccount = { Id = GetBankAccountId(Input.BankAccount_Id) },
				GlTransaction = { Id = Id },
			}.Create();
			yield return Packet;
		}
	}
}
