using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Juris.Legacy;

/// <summary>
/// The Juris database: the readers of the record types that the agents and caches list, the
/// transactions of one bill and the values of one matter column.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ ActivityExpenseEntry_Billed.ListAsync },
		{ ActivityExpenseEntry_Unbilled.ListAsync },
		{ ActivityTag1.ListAsync },
		{ ActivityTag2.ListAsync },
		{ ActivityTimeEntry_Billed.ListAsync },
		{ ActivityTimeEntry_Unbilled.ListAsync },
		{ Attachment.ListAsync },
		{ AttachmentRelatedExpenseEntry.ListAsync },
		{ AttachmentRelatedTimeEntry.ListAsync },
		{ BankAccount.ListAsync },
		{ BillTo.ListAsync },
		{ Contact.ListAsync },
		{ ContactAddress.ListAsync },
		{ ContactNote.ListAsync },
		{ ExpenseActivityTemplate.ListAsync },
		{ Ledger.ListInvoicesAsync },
		{ Matter.ListAsync },
		{ MatterNote.ListAsync },
		{ MatterOrigination.ListAsync },
		{ MatterTrustBalance.ListAsync },
		{ MetaField.ListAsync },
		{ MetaFieldIsUdf.ListAsync },
		{ MetaTable.ListAsync },
		{ Office.ListAsync },
		{ PracticeArea.ListAsync },
		{ RateClass.ListAsync },
		{ RateClassUser.ListAsync },
		{ SysParam.ListAsync },
		{ TextSnippet.ListAsync },
		{ User.ListAsync },
		{ Vendor.ListAsync },
		{ VendorNote.ListAsync },
	};

	/// <summary>
	/// The bills, adjustments and receipts of every matter.
	/// </summary>
	public IAsyncEnumerable<Ledger> ListInvoicesAsync(CancellationToken Token = default) => ListAsync<Ledger>(Token);

	/// <summary>
	/// The transactions posted against one bill of a matter.
	/// </summary>
	public IAsyncEnumerable<Ledger> ListTransactionsAsync(long MatterId, long BillId, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return Ledger.ListTransactionsAsync(Database.ConnectionString, Database.ConnectionType, MatterId, BillId, Token);
	}

	/// <summary>
	/// The values that the matters hold in one user-defined column.
	/// </summary>
	public IAsyncEnumerable<MatterCustomColumnValue> ListMatterCustomColumnValuesAsync(string Column, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return MatterCustomColumnValue.ListAsync(Database.ConnectionString, Database.ConnectionType, Column, Token);
	}
}
