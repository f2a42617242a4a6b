/*
 * Looks up this edition's package configuration once, by id, from the shared package configs.
 */
using UpdateFramework.Data;

namespace UniversalMigrator.Publish.TelteFen;

internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } = EntryPoint.PackageConfigs.FromId("UniversalMigrator.TelteFen");
}
