/*
 * Publishes a fixed placeholder key built from the empty Guid.
 */
using System;

namespace UniversalMigrator.Connectivity.Galnonix;

public static class Keys
{
    public static string None { get; } = $"{Guid.Empty}";
}
