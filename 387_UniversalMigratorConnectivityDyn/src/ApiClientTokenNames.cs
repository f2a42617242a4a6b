/*
 * Central cookie names; Cookies matches names case-insensitively, so "crmowinauth" counts as a
 * member.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public static class ApiClientTokenNames
{
    public static string CrmOwinAuth { get; } = "CrmOwinAuth";

    public static ImmutableHashSet<string> Cookies { get; } = new[]
    {
        CrmOwinAuth
    }.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
}
