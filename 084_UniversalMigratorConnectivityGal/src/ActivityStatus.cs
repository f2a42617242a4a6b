/*
 * Exposes the active status text, read once from StringResources.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

public static class ActivityStatus
{
	public static string Active { get; }

	static ActivityStatus()
	{
		Active = StringResources.ActiveStatus;
	}
}
