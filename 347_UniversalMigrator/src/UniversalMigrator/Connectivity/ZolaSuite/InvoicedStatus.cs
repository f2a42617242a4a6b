namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>Invoiced status of the time entry.</summary>
public enum InvoicedStatus
{
	/// <summary>
	/// Zero is Unbilled here, so an unset value reads as unbilled rather than unknown.
	/// </summary>
	Unbilled = 0,
	/// <summary>
	/// Value 1 has no known meaning but is kept so it can still be read.
	/// </summary>
	Unknown_1 = 1,
	Billed = 2,
	// The name that callers at another version use for a billed entry.
	Invoiced = Billed,
}
