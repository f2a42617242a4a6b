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
}
