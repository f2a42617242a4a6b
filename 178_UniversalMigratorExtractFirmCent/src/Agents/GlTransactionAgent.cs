/*
 * For each general ledger account summary, yields an opening-balance transaction and an
 * opening-balance activity, then one activity per listed transaction. The include flags decide
 * which of these are produced. Every frame keeps its serialized input as source content.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class GlTransactionAgent : Agent<
	GeneralLedgerSummaryJson,
	Include_Any
>
{
	public required Include_GlTransaction Include_GlTransaction { protected get; init; }
	public required Include_GlActivity Include_GlActivity { protected get; init; }
	public required GeneralLedgerSummaryApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		GeneralLedgerSummaryJson Group,
		QueryExtractorInputContext InputContext
	)
	{
		string accountId = Group.Id.FailIfUnassigned();
		// The opening transaction and the opening activity both use this id built from the account
		// id, which links the two packets.
		string id = Frame.AggregateId(accountId, "OpeningBalance");

		if (Include_GlTransaction.IsEnabled())
		{
			// The opening transaction sets no status and uses DateTimeOffsets.UnknownMin as its
			// date.
			yield return new Frame<GlTransactionPacket>()
			{
				Original =
				{
					// * We don't have status
					Id = id,
					Subject = GlActivityPacketSubjects.OpeningBalance,
					Date = DateTimeOffsets.UnknownMin
				},
				Source =
				{
					Content = Serialize(Group)
				}
			}.Create();
		}

		// The opening activity carries the summary's opening balance and names the account as its
		// category.
		if (Include_GlActivity.IsEnabled())
		{
			yield return new Frame<GlActivityPacket>()
			{
				Original =
				{
					Id = id,
					Subject = GlActivityPacketSubjects.OpeningBalance,
					Amount = Group.OpeningBalance,
					GlCategory = { Id = accountId }
				},
				Source =
				{
					Content = Serialize(Group)
				}
			}.Create();
		}

		// Transaction activities are yielded only when activity is included; a null list yields
		// none.
		if (!Include_GlActivity.IsEnabled())
		{
			yield break;
		}

		foreach (GeneralLedgerSummaryJsonTransaction Transaction in Group.Transactions.EmptyIfNull())
		{
			// Amount is credit minus debit, so credit 0 and debit 150 gives -150. The category
			// comes from the transaction's own AccountId, and SourceId links the activity to its
			// transaction.
			yield return new Frame<GlActivityPacket>()
			{
				Original =
				{
					Id = Transaction.Id.FailIfUnassigned(),
					Kind = Transaction.EventType.FailIfUnassigned(),
					ReferenceCode = Transaction.ReferenceNumber.Coalesce(),
					Description = Transaction.Description.JoinColon(),
					Date = Transaction.EventDate,
					Amount = Transaction.CreditAmount - Transaction.DebitAmount,
					GlCategory =
					{
						Id = Transaction.AccountId
					},
					GlTransaction =
					{
						Id = Transaction.SourceId.FailIfUnassigned()
					},
					Created =
					{
						At = Transaction.CreatedDate
					}
				},
				Source =
				{
					Content = Serialize(Transaction)
				}
			}.Create();
		}
	}

	protected override IAsyncEnumerable<GeneralLedgerSummaryJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
