namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Indicates the priority of the task.</summary>
public enum TaskEntryPriority
{
	/// <summary>
	/// No value 2 is defined, so a 2 read in falls outside the named members.
	/// </summary>
	Unknown = 0,

	/// <summary>Normal (default)</summary>
	Normal = 1,
	/// <summary>High</summary>
	High = 3,
}
