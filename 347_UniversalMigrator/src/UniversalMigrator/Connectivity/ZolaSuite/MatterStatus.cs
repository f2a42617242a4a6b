namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Status of the matter (default = Open)</summary>
public enum MatterStatus
{
	/// <summary>
	/// Zero marks a status that was not set.
	/// </summary>
	Unknown = 0,

	/// <summary>Open</summary>
	Open = 1,
	/// <summary>Closed</summary>
	Closed = 2,
	/// <summary>Pending</summary>
	Pending = 3,
	/// <summary>Hold</summary>
	Hold = 4,
}
