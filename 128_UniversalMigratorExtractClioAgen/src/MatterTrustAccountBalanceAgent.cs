/*
 * Builds one general-ledger activity for each matter and bank account pair from cached bank
 * transactions. GetItemsAsync walks the transaction groups keyed by matter id and bank account id.
 * It keeps only pairs whose matter and bank account are both in their caches and packs each into a
 * MatterTrustAccountBalanceContext, the type ConvertItemAsync takes as input. ConvertItemAsync
 * nets the transactions and emits a frame only when the balance is not zero.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents
{
	internal class MatterTrustAccountBalanceAgent
	: Agent<MatterTrustAccountBalanceContext, Include_MatterTrustAccountBalance>
	{
		public required
		MatterApiCache Matters
		{ protected get; init; }

		public required
		BankAccountApiCache BankAccounts
		{ protected get; init; }

		public required
		MatterBankTransactionCache MatterBankTransactions
		{ protected get; init; }

		protected override async IAsyncEnumerable<object>
		ConvertItemAsync
		(
			MatterTrustAccountBalanceContext Input,
			QueryExtractorInputContext InputContext,
			CachedApiClient ApiClient
		)
		{
			// Net balance is funds in minus funds out over the group, e.g. in 500, out 200 and out
			// 300 gives 0, so nothing is yielded.
			decimal Amount = Input.BankTransactions.Sum(x => x.Funds_In - x.Funds_Out);
			if(Amount != 0)
			{
				// The id joins the matter and bank account ids, so each pair maps to one activity
				// id.
				Frame<GlActivityPacket> GlActivity =
				new Frame<GlActivityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId($"{Input.Matter.Id}", $"{Input.BankAccount.Id}"),
						Description = Input.Matter.Description + " (" + Input.Matter.Display_Number + ")",
						Amount = Amount,
						Parent = PolymorphicIds.From(Input.Matter.Id.ToString(), MigrationDbContextTables.MatterPacket),
						GlBankAccount = { Id = $"{Input.BankAccount?.Id}" }
					}
				}.Create();
				yield return GlActivity;
			}
		}

		protected override async IAsyncEnumerable<MatterTrustAccountBalanceContext>
		GetItemsAsync
		(
			CancellationToken Token
		)
		{
			foreach(IGrouping<(long MatterId, long BankAccountId), BankTransactionJson> BankTransactions
				in MatterBankTransactions.ByIds)
			{
				(
					long MatterId,
					long BankAccountId
				) = BankTransactions.Key;
				// A group whose matter or bank account is missing from the caches is skipped.
				if(Matters.ById.TryGetValue(MatterId) is MatterJson Matter)
				{
					if(BankAccounts.ById.TryGetValue(BankAccountId) is BankAccountJson BankAccount)
					{
						MatterTrustAccountBalanceContext Item =
						new()
						{
							Matter = Matter,
							BankAccount = BankAccount,
							BankTransactions = ImmutableCollectionsMarshal.AsImmutableArray(BankTransactions.ToArray()),
						};
						yield return Item;
					}
				}
			}
		}
	}

	/// <summary>
	/// Holds one matter, one bank account and all of their grouped transactions.
	/// </summary>
	internal record
	MatterTrustAccountBalanceContext
	: DisplayRecord
	{
		public required
		MatterJson
		Matter
		{ get; init; }

		public required
		BankAccountJson
		BankAccount
		{ get; init; }

		public required
		System.Collections.Immutable.ImmutableArray<BankTransactionJson>
		BankTransactions
		{ get; init; }
	}
}
