namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>The status of the task.</summary>
public enum TaskEntryStatus
{
	/// <summary>
	/// Zero marks an unset status; real states run from 1 to 5.
	/// </summary>
	Unknown = 0,

	/// <summary>Not Started</summary>
	NotStarted = 1,
	/// <summary>In Progress</summary>
	InProgress = 2,
	/// <summary>Completed</summary>
	Completed = 3,
	/// <summary>Waiting on someone else</summary>
	WaitingOnSomeoneElse = 4,
	/// <summary>Deferred</summary>
	Deferred = 5,
}
