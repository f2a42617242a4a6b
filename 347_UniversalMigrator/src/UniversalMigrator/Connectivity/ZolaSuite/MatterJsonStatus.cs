namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// The statuses a matter's Status text names.
/// </summary>
public enum MatterJsonStatus
{
	Open,
	Closed,
	PendingClosure,
	OnHold,
}
