/*
 * Passes the call straight to UniversalMigrator.References.EnsureReferences.Activate and adds no
 * work of its own.
 */
namespace UniversalMigrator
{
	internal static class EnsureReferences
	{
		public static void Activate()
		{
			UniversalMigrator.References.EnsureReferences.Activate();
		}
	}
}
