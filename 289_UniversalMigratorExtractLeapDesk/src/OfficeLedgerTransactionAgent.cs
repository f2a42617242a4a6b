/*
 * Turns each office ledger group from the cache into general ledger activity frames parented to
 * the group's matter packet. GetItemsAsync hands the cached groups to the base Agent, which calls
 * ConvertItemAsync for each one. The history list is emitted first as Active packets, then the
 * matter list as Cleared packets. Both passes are skipped unless Include_GlActivity is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class OfficeLedgerTransactionAgent : Agent<OfficeLedgerResponseJson, Include_Any>
{
	/// <summary>
	/// Switch that gates both activity passes.
	/// </summary>
	public required Include_GlActivity Include_GlActivity { protected get; init; }
	/// <summary>
	/// Supplies the ledger groups that GetItemsAsync returns.
	/// </summary>
	public required MatterOfficeLedgerAccountDetailsQuery Cache { protected get; init; }

	/// <summary>
	/// Yields nothing when the include is disabled, and an empty list yields nothing for that pass.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync( OfficeLedgerResponseJson Group, QueryExtractorInputContext InputContext )
	{
		var MatterId = GetMatterId( Group.MatterId );
		var ParentTable = MigrationDbContextTables.MatterPacket;

		if ( Include_GlActivity.IsEnabled() )
			foreach ( var item in Group.OfficeLedgerHistoryList.EmptyIfNull() )
			{
				const PacketStatus Status = PacketStatus.Active;
				// The history GUID keys the id; without one, R.Random_Text stands in for it.
				var Id = Frame.PrefixId( MigrationDbContextTables.GlActivityPacket, Qualifier_NormalActivity, MatterId, item.OVOMLIGUID ?? R.Random_Text );
				// Credits minus debits: debtors credit 100, disbursement credit 20, debtors debit
				// 30 gives 90.
				var Amount_Account = 0.0M + item.AmountDebtorsCredit + item.AmountDisbCredit - item.AmountDebtorsDebit - item.AmountDisbDebit;

				yield return new Frame<GlActivityPacket>
				{
					Original = new GlActivityPacket
					{
						Status = Status,
						Id = Id,
						Kind = Convert_OfficeLedgerTransactionType_To_GlActivityType( item.TransactionType ),
						ReferenceCode = item.ItemRefNum ?? R.Random_Text,
						Description = item.ItemDescription ?? R.Random_Text,
						Date = item.TransactionDate,
						Amount = Amount_Account,
						Parent = PolymorphicIds.From( MatterId, ParentTable ),
						GlCategory = { Id = StaticData.GlCategoryNames.PaymentsAndDebtors }
					},
					Source = { Content = Serialize( item ) }
				}.Create();
			}

		if ( Include_GlActivity.IsEnabled() )
			foreach ( IndexedItem<OfficeLedgerResponseJsonActive> item in Group.OfficeLedgerMatterList.EmptyIfNull().GroupBy( x => x.AbsSeqNum ).SelectMany( x => x.WithIndexes(), ( x, y ) => y ).ToList() )
			{
				var ( Index, Entry ) = item;

				// The id combines the sequence number with the position inside its group.
				var Id = Frame.PrefixId( MigrationDbContextTables.GlActivityPacket, Qualifier_CaseActivity, MatterId, $"{Entry.AbsSeqNum}", $"{Index}" );
				var Status = PacketStatus.Cleared;
				var Amount_Account = 0.0M + Entry.AmountDebtorsCredit + Entry.AmountDisbCredit - Entry.AmountDebtorsDebit - Entry.AmountDisbDebit;

				yield return new Frame<GlActivityPacket>
				{
					Original = new GlActivityPacket
					{
						Status = Status,
						Id = Id,
						Kind = Convert_OfficeLedgerTransactionType_To_GlActivityType( Entry.TransactionType ),
						ReferenceCode = Entry.TransactionNumber ?? R.Random_Text,
						Subject = Convert_OfficeLedgerPaymentTypeId( Entry.PaymentTypeId ),
						Description = Entry.TransactionDescription ?? R.Random_Text,
						Date = Entry.TransactionDate,
						Amount = Amount_Account,
						Parent = PolymorphicIds.From( MatterId, ParentTable ),
						GlCategory = { Id = StaticData.GlCategoryNames.PaymentsAndDebtors }
					},
					Source = { Content = Serialize( Entry ) }
				}.Create();
			}
	}

	/// <summary>
	/// The cache itself is the item source, so no further query runs here.
	/// </summary>
	protected override IAsyncEnumerable<OfficeLedgerResponseJson> GetItemsAsync( CancellationToken Token ) => Cache;
}
