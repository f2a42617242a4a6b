/*
 * Supplies the package configuration this edition is published with, looked up once by its
 * identifier.
 */
using UniversalMigrator.EntryPoint;
using UpdateFramework.Data;

namespace UniversalMigrator.Publish.Selribex;

internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } = PackageConfigs.FromId("UniversalMigrator.Selribex");
}
