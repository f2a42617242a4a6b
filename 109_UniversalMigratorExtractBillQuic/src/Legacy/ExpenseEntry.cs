using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// Expense entry showing the costs/time to be recovered, plus which TOE to use for display order
/// </summary>
internal record ExpenseEntry : LegacyBase
{
    /// <summary>
    /// Unique ref ID in the EMPLOYEE table
    /// </summary>
    public required string EmployeeId { get; init; }

    /// <summary>
    /// Unique internal ID from MATTER table
    /// </summary>
    public required string MatterId { get; init; }

    /// <summary>
    /// Referencing the USER ID (not to be confused with EMPLOYEE ID) who approved this bill. Billing system allows only Authorised users to approve. (Field is part of v3.4 software)
    /// </summary>
    public required string ApprovedBy_UserId { get; init; }

    /// <summary>
    /// Template ID of this entry
    /// </summary>
    public required string TemplateId { get; init; }

    /// <summary>
    /// A reference to this item's related Transaction entry (through TRANSACTION_ENTRY)
    /// </summary>
    public required string TransactionId { get; init; }

    /// <summary>
    /// No. of Units
    /// </summary>
    public required decimal Units { get; init; }

    /// <summary>
    /// Income account ID
    /// </summary>
    public required string IncomeAccountId { get; init; }

    /// <summary>
    /// Expense account ID
    /// </summary>
    public required string ExpenseAccountId { get; init; }

    /// <summary>
    /// Invoice Status of this entry (Denotes whether invoice has been reviewed or not)
    /// </summary>
    public required InvoiceStatus InvoiceStatus { get; init; }

    /// <summary>
    /// It denoted Approval status of invoice (e.g draft,review,approved,final etc.)
    /// </summary>
    public required InvoiceApprovalStatus InvoiceApprovalStatus { get; init; }

    /// <summary>
    /// Date of this expense entry
    /// </summary>
    public required DateOnly? Date { get; init; }

    /// <summary>
    /// Order in which bill templates are to be displayed for this bill
    /// </summary>
    public required long DisplayOrder { get; init; }

    /// <summary>
    /// Sale text
    /// </summary>
    public required string Description { get; init; }

    /// <summary>
    /// Internal note - not for printing
    /// </summary>
    public required string Memo { get; init; }

    /// <summary>
    /// Is the transaction paid in full or partially?
    /// </summary>
    public required bool IsPaid { get; init; }

    /// <summary>
    /// The date when the transaction was Paid
    /// </summary>
    public required DateOnly? DatePaid { get; init; }

    /// <summary>
    /// Indicates whether or not this value is to be invoiced
    /// </summary>
    public required bool IsBillable { get; init; }

    /// <summary>
    /// If Units are to be invoiced, the unit rates will affect the bill
    /// </summary>
    public required bool IsReimbursable { get; init; }

    /// <summary>
    /// Price per unit (applied to the expenses)
    /// </summary>
    public required decimal UnitPrice { get; init; }

    /// <summary>
    /// Use this value to override the total bill entry value
    /// </summary>
    public required decimal TotalOverride { get; init; }

    /// <summary>
    /// 1. Expenses,
    /// 2Disbursements,
    /// 3Recoverable taxes
    /// </summary>
    public required ExpenseType ExpenseType { get; init; }

    /// <summary>
    /// Tax Rate of the purchase
    /// </summary>
    public required decimal PurchaseTaxRate { get; init; }

    /// <summary>
    /// ID of preferred currency used for this expense entry
    /// </summary>
    public required string CurrencyId { get; init; }

    /// <summary>
    /// Determines whether the flag 1 is enabled for this entry
    /// </summary>
    public required string Custom_Expense_Flag1 { get; init; }

    /// <summary>
    /// Determines whether the flag 2 is enabled for this entry
    /// </summary>
    public required string Custom_Expense_Flag2 { get; init; }

    /// <summary>
    /// Determines whether the expense flag 3 is enabled for this entry
    /// </summary>
    public required string Custom_Expense_Flag3 { get; init; }

    /// <summary>
    /// Determines the tax 1 value to be applied on this entry
    /// </summary>
    public required string Custom_Expense_Tax1 { get; init; }

    /// <summary>
    /// Determines the tax 2 value to be applied on this entry
    /// </summary>
    public required string Custom_Expense_Tax2 { get; init; }

    /// <summary>
    /// Determines the tax 3 value to be applied on this entry
    /// </summary>
    public required string Custom_Expense_Tax3 { get; init; }

    /// <summary>
    /// A custom field to record misc. information about this entry
    /// </summary>
    public required string Custom_Expense_Other1 { get; init; }

    /// <summary>
    /// A custom field to record misc. information about this entry
    /// </summary>
    public required string Custom_Expense_Other2 { get; init; }

    /// <summary>
    /// A custom field to record misc. information about this entry
    /// </summary>
    public required string Custom_Expense_Other3 { get; init; }

    /// <summary>
    /// Record creation date (Field added in v3.5 software)
    /// </summary>
    public required DateOnly? Created_At { get; init; }

    /// <summary>
    /// Adds the description after the base display data, so debugger views show what the expense
    /// was for next to its identity.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Returns the same builder chain, which lets derived types append more data after this
        // call.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description);
    }

    /// <summary>
    /// Maps one row of the expense entry table to a record. Every required property must be set
    /// here, or the initializer will not compile. Text columns are read with TryParseString(...,
    /// true), while numeric, boolean and date columns use their own typed readers.
    /// </summary>
    private static ExpenseEntry Parser(DataReaderParserContext Context)
    {
        // InvoiceStatus is read from a text column but InvoiceApprovalStatus from a long column,
        // so each goes through a different Parse overload. Keep the reader type matched to the
        // column if either mapping changes.
        ExpenseEntry Model = new()
        {
            Id = Context.TryParseString(Data.List.CONTRAVENTION, true),
            MatterId = Context.TryParseString(Data.List.MATTERID, true),
            EmployeeId = Context.TryParseString(Data.List.EMPLOYEEID, true),
            TemplateId = Context.TryParseString(Data.List.TEMPLATE_ID, true),
            TransactionId = Context.TryParseString(Data.List.TRANSACTIONID, true),
            ApprovedBy_UserId = Context.TryParseString(Data.List.APPROVEDBY_USERID, true),
            IncomeAccountId = Context.TryParseString(Data.List.INCOMEACCOUNTID, true),
            ExpenseAccountId = Context.TryParseString(Data.List.EXPENSEACCOUNTID, true),
            InvoiceStatus = InvoiceStatuses.Parse(Context.TryParseString(Data.List.INVOICESTATUS, true)),
            InvoiceApprovalStatus = InvoiceApprovalStatuses.Parse(Context.TryParseLong(Data.List.INVOICEAPPROVALSTATUS)),

            // Dates
            Date = Context.TryParseDateOnly(Data.List.DATE).OldIsNull(),
            // Amount
            Units = Context.TryParseDecimal(Data.List.UNITS),
            UnitPrice = Context.TryParseDecimal(Data.List.UNITPRICE),
            TotalOverride = Context.TryParseDecimal(Data.List.TOTALOVERRIDE),
            IsPaid = Context.TryParseBool(Data.List.ISPAID),
            DatePaid = Context.TryParseDateOnly(Data.List.DATEPAID).OldIsNull(),
            DisplayOrder = Context.TryParseLong(Data.List.DISPLAYORDER),
            Description = Context.TryParseString(Data.List.DESCRIPTION, true),
            Memo = Context.TryParseString(Data.List.MEMO, true),
            IsBillable = Context.TryParseBool(Data.List.ISBILLABLE),
            IsReimbursable = Context.TryParseBool(Data.List.ISREIMBURSABLE),

            // Types
            ExpenseType = ExpenseTypes.Parse(Context.TryParseLong(Data.List.DISBFEETYPE)),

            PurchaseTaxRate = Context.TryParseDecimal(Data.List.PURCHASETAXRATE),
            CurrencyId = Context.TryParseString(Data.List.CURRENCYID, true),
            Custom_Expense_Flag1 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_FLAG1, true),
            Custom_Expense_Flag2 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_FLAG2, true),
            Custom_Expense_Flag3 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_FLAG3, true),
            Custom_Expense_Tax1 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_TAX1, true),
            Custom_Expense_Tax2 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_TAX2, true),
            Custom_Expense_Tax3 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_TAX3, true),
            Custom_Expense_Other1 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_OTHER1, true),
            Custom_Expense_Other2 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_OTHER2, true),
            Custom_Expense_Other3 = Context.TryParseString(Data.List.CUSTOM_EXPENSE_OTHER3, true),
            Created_At = Context.TryParseDateOnly(Data.List.CREATED_AT).OldIsNull(),
            Updated_At = Context.Updated_At(Data.List.UPDATED_AT),
        };

        // The record is returned as soon as it is built, with no cross-field checks. For example,
        // TotalOverride and Units times UnitPrice are kept side by side and never reconciled here.
        return Model;
    }

    /// <summary>
    /// Streams rows lazily from Data.ExpenseEntryTable, so nothing is read until the caller
    /// enumerates. The token is passed on to LegacyParser, letting a long migration stop mid-table.
    /// </summary>
    public static IAsyncEnumerable<ExpenseEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Data.ExpenseEntryTable, Token);
}
