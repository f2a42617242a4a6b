namespace UniversalMigrator.Connectivity.Pelvato;
///<summary>
///  (Unknown = 0,Open = 1,Pending = 2,Closed = 3,Cancelled = 4,Deleted = 5)
///</summary>
public enum MatterJsonStatus : int
{
	/// <summary>
	/// Zero is Unknown, which an unassigned matter status also reads as.
	/// </summary>
	Unknown = 0,
	Open = 1,
	Pending = 2,
	Closed = 3,
	Cancelled = 4,
	Deleted = 5,
	// Statuses that the agents name and the list above lacks: a new, an updated, a closed, a
	// cancelled and a deleted matter.
	NewMatter = 6,
	UpdatedMatter = 7,
	MatterClosed = 8,
	MatterCancelled = 9,
	MatterDeleted = 10,
}
