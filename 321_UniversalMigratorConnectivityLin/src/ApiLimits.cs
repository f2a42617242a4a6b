/*
 * Upper bound on results, held as a 64-bit value.
 */
namespace UniversalMigrator.Connectivity.LinkedIn;

public static class ApiLimits
{
	public static global::System.Int64 MaxResults { get; } = 1000L;
}
