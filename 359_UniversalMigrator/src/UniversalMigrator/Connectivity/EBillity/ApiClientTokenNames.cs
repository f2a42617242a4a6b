/*
 * Holds the session cookie name and a case-insensitive set of all cookie names, which contains
 * just that one name.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.EBillity
{
    public static class ApiClientTokenNames
    {
        public static String                   SessionId   { get; } = "ASP.NET_SessionId";
        public static ImmutableHashSet<String> Cookies     { get; } = new[]{SessionId}.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
    }
}
