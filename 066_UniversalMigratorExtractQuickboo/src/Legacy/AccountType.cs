/*
 * Account types numbered from Unknown at zero in declaration order, so reordering members changes
 * their integer values.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// Unknown_Positive is 1 and Unknown_Negative is 2; the rest follow implicitly.
/// </summary>
internal enum AccountType { Unknown = 0, Unknown_Positive, Unknown_Negative, AccountsPayable, CreditCard, Equity, Income, LongTermLiability, OtherCurrentLiability, OtherIncome, OtherExpense, NonPosting, OtherAsset, OtherCurrentAsset, Expense, FixedAsset, AccountsReceivable, Bank, CostOfGoodsSold }
