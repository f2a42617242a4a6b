/*
 * Tests whether one package entry passes a filter: the id must equal Package_Id, and each non-null
 * setting adds a check on the enabled flag, the minimum rate and the architectures.
 */
using System.Collections.Immutable;
using UpdateFramework.Data;

namespace UpdateFramework.Detect;

public record DefaultPackageFilter : PackageFilter
{
    public required string? Package_Id { get; init; }
    public required double? Distribution_Rate { get; init; }
    public required bool? Distribution_Enabled { get; init; }
    public required ImmutableHashSet<string>? Architectures { get; init; }

    public override bool Matches(PackageJson Package)
    {
        if (Package.Id == Package_Id)
        {
            if (Distribution_Enabled is { } A
                && A != Package.Distribution.Enabled)
            {
                return false;
            }

            // Rate acts as a floor: a filter rate of 0.5 rejects a package at 0.3 but passes one
            // at 0.5 or above.
            if (Distribution_Rate is { } B
                && B > Package.Distribution.Rate)
            {
                return false;
            }

            // A null filter set passes any package; otherwise there must be a case-insensitive
            // overlap, or the package must list Architecture.Any.
            if (Architectures is null
                || (Package.Architectures is not null
                    && Architectures?.Intersect(Package.Architectures, StringComparer.InvariantCultureIgnoreCase).Any() is true)
                || Package.Architectures?.Contains(Architecture.Any, StringComparer.InvariantCultureIgnoreCase) is true)
            {
                return true;
            }
        }

        return false;
    }
}
