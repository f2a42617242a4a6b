/*
 * Gives the session token key its name, which equals its property name, plus a case-insensitive
 * set of all names.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Time59;

public static class ApiClientTokenNames {
    public static String SessionId { get; } = nameof(SessionId);
    public static ImmutableHashSet<String> All { get; } = new[] { SessionId }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
}
