namespace UniversalMigrator.Connectivity.Pelvato;
///<summary>
///  (Unknown = 0,Paid = 1,Void = 2,Final = 3,Draft = 4,Deleted = 5)
///</summary>
public enum InvoiceJsonStatus : int
{
	/// <summary>
	/// An unassigned invoice status is zero and reads as Unknown.
	/// </summary>
	Unknown = 0,
	Paid = 1,
	Void = 2,
	Final = 3,
	Draft = 4,
	Deleted = 5,
	// Statuses that the agents name and the list above lacks: an invoice paid in full, one paid in
	// part and the current one.
	PaidInFull = 6,
	PartiallyPaid = 7,
	Current = 8,
}
