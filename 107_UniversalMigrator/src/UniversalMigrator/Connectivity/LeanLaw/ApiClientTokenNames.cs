/*
 * Names the only token field, "id", and exposes the set of all names compared case-insensitively.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeanLaw;

public static class ApiClientTokenNames
{
	public static string Identity { get; } = "id";
	
	public static ImmutableHashSet<string> All { get; } = ImmutableHashSet.ToImmutableHashSet([Identity], StringComparer.InvariantCultureIgnoreCase);
}
