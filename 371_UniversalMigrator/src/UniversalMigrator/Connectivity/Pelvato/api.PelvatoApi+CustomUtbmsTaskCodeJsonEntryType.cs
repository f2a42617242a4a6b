namespace UniversalMigrator.Connectivity.Pelvato;
///<summary>
///  (FeeEntry = 0,TimeEntry = 1,ExpenseEntry = 2)
///</summary>
public enum CustomUtbmsTaskCodeJsonEntryType : int
{
	/// <summary>
	/// FeeEntry is zero, so an unassigned entry type reads as a fee entry rather than an unknown
	/// kind.
	/// </summary>
	FeeEntry = 0,
	TimeEntry = 1,
	ExpenseEntry = 2,
}
