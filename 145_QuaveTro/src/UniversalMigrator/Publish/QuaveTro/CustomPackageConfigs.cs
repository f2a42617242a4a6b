/*
 * Holds the QuaveTro package configuration, fetched once by id from the entry point.
 */
using UpdateFramework.Data;

namespace UniversalMigrator.Publish.QuaveTro;

internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } =
        EntryPoint.PackageConfigs.FromId("UniversalMigrator.QuaveTro");
}
