using UpdateFramework.Data;
using UniversalMigrator.EntryPoint;

namespace UniversalMigrator.Publish.TorviLia;

/// <summary>
/// Update package identity for this edition, built from the fixed id "UniversalMigrator.TorviLia"
/// through the shared package configs.
/// </summary>
internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } = PackageConfigs.FromId("UniversalMigrator.TorviLia");

}
