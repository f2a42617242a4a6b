/*
 * Names the Authorization header and keeps a case-insensitive set of the token header names.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Valravik;

public static class ApiClientTokenNames
{
    public static string Authorization { get; } = "Authorization";

    public static ImmutableHashSet<string> Headers { get; } = new[] { Authorization }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);

}
