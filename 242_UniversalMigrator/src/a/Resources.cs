// Stand-in for the hidden text table Resources: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.Lawmatics;

internal static class Resources
{
	public static string EmptyClassName => string.Empty;
}
