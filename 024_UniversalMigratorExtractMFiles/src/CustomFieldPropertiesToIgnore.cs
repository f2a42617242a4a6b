/*
 * Holds a fixed set of property ids in an immutable hash set, built once, for callers to test
 * membership against and skip.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.MFiles;

internal static class CustomFieldPropertiesToIgnore
{
    public static ImmutableHashSet<long> PropertyIds { get; } = ImmutableHashSet.Create<long>(
        20L,
        25L,
        27L,
        28L,
        21L,
        23L,
        32L,
        22L,
        30L,
        31L,
        89L,
        105L,
        106L
    );
};
