// The column names and query of the BillQuick expense entries: their text is not in this
// repository, so each name gives its own.
namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// Each constant is a nameof expression, so its text is exactly its own identifier, fixed at
/// compile time. Renaming a constant also changes the text it carries.
/// </summary>
internal static class Data
{
	/// <summary>
	/// Sits beside List rather than in it, so code reaches it as Data.ExpenseEntryTable and the
	/// columns as Data.List.NAME.
	/// </summary>
	public const string ExpenseEntryTable = nameof(ExpenseEntryTable);

	internal static class List
	{
		/// <summary>
		/// Being const, these values are copied into every expression that uses them at compile
		/// time. None of them can differ between call sites or change while the program runs.
		/// </summary>
		public const string APPROVEDBY_USERID = nameof(APPROVEDBY_USERID);
		public const string CONTRAVENTION = nameof(CONTRAVENTION);
		public const string CREATED_AT = nameof(CREATED_AT);
		public const string CURRENCYID = nameof(CURRENCYID);
		public const string CUSTOM_EXPENSE_FLAG1 = nameof(CUSTOM_EXPENSE_FLAG1);
		public const string CUSTOM_EXPENSE_FLAG2 = nameof(CUSTOM_EXPENSE_FLAG2);
		public const string CUSTOM_EXPENSE_FLAG3 = nameof(CUSTOM_EXPENSE_FLAG3);
		public const string CUSTOM_EXPENSE_OTHER1 = nameof(CUSTOM_EXPENSE_OTHER1);
		public const string CUSTOM_EXPENSE_OTHER2 = nameof(CUSTOM_EXPENSE_OTHER2);
		public const string CUSTOM_EXPENSE_OTHER3 = nameof(CUSTOM_EXPENSE_OTHER3);
		public const string CUSTOM_EXPENSE_TAX1 = nameof(CUSTOM_EXPENSE_TAX1);
		public const string CUSTOM_EXPENSE_TAX2 = nameof(CUSTOM_EXPENSE_TAX2);
		public const string CUSTOM_EXPENSE_TAX3 = nameof(CUSTOM_EXPENSE_TAX3);
		public const string DATE = nameof(DATE);
		public const string DATEPAID = nameof(DATEPAID);
		public const string DESCRIPTION = nameof(DESCRIPTION);
		public const string DISBFEETYPE = nameof(DISBFEETYPE);
		public const string DISPLAYORDER = nameof(DISPLAYORDER);
		public const string EMPLOYEEID = nameof(EMPLOYEEID);
		public const string EXPENSEACCOUNTID = nameof(EXPENSEACCOUNTID);
		public const string INCOMEACCOUNTID = nameof(INCOMEACCOUNTID);
		public const string INVOICEAPPROVALSTATUS = nameof(INVOICEAPPROVALSTATUS);
		public const string INVOICESTATUS = nameof(INVOICESTATUS);
		public const string ISBILLABLE = nameof(ISBILLABLE);
		public const string ISPAID = nameof(ISPAID);
		public const string ISREIMBURSABLE = nameof(ISREIMBURSABLE);
		public const string MATTERID = nameof(MATTERID);
		public const string MEMO = nameof(MEMO);
		public const string PURCHASETAXRATE = nameof(PURCHASETAXRATE);
		public const string TEMPLATE_ID = nameof(TEMPLATE_ID);
		public const string TOTALOVERRIDE = nameof(TOTALOVERRIDE);
		public const string TRANSACTIONID = nameof(TRANSACTIONID);
		public const string UNITPRICE = nameof(UNITPRICE);
		public const string UNITS = nameof(UNITS);
		/// <summary>
		/// The constants are in alphabetical order, which has no effect. A new column can go
		/// anywhere, but its identifier must be unique within List.
		/// </summary>
		public const string UPDATED_AT = nameof(UPDATED_AT);
	}
}
