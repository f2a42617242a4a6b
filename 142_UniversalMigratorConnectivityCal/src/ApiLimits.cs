/*
 * Holds a fixed page size of 10 for use within this assembly.
 */
namespace UniversalMigrator.Connectivity.Cal;

internal static class ApiLimits
{
	public static Int32 PageSize { get; } = 10;
}
