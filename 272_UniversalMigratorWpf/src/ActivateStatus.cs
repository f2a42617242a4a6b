namespace UniversalMigrator.Wpf;

/// <summary>
/// Whether a licence load is under way; a new one is queued only from <see cref="None"/>.
/// </summary>
public enum ActivateStatus
{
	None,
	Activating,
}
