/*
 * Supplies this edition's package configuration, looked up by its package identifier through
 * PackageConfigs.FromId.
 */
using UpdateFramework.Data;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.NetDocuments;

internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } =
        PackageConfigs.FromId("UniversalMigrator.NetDocuments");
}
