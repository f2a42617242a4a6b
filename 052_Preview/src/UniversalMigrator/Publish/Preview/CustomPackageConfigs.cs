/*
 * Exposes the preview edition's package configuration, obtained from the shared configs by the
 * identifier "UniversalMigrator.Preview".
 */
using UpdateFramework.Data;
using UniversalMigrator.EntryPoint;

namespace UniversalMigrator.Publish.Preview;

internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } = PackageConfigs.FromId("UniversalMigrator.Preview");
}
