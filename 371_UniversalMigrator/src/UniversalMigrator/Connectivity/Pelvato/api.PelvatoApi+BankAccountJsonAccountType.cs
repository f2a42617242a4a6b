namespace UniversalMigrator.Connectivity.Pelvato;
///<summary>
///  (Unknown = 0,Operating = 1,Trust = 2,Savings = 3)
///</summary>
public enum BankAccountJsonAccountType : int
{
	/// <summary>
	/// Zero is also the value of a default or unset field, so an account type left unassigned reads
	/// as Unknown.
	/// </summary>
	Unknown = 0,
	Operating = 1,
	Trust = 2,
	Savings = 3,
	// A type that the agents name and the list above lacks: a credit account.
	Credit = 4,
}
