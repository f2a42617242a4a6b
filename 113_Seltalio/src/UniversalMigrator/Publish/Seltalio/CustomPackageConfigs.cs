/*
 * Holds this edition's package configuration, built once at type initialization by the imported
 * FromId helper.
 */
using UpdateFramework.Data;

using static UniversalMigrator.EntryPoint.PackageConfigs;

namespace UniversalMigrator.Publish.Seltalio;

internal static class CustomPackageConfigs
{
    public static PackageJson Default { get; } = FromId("UniversalMigrator.Seltalio");
}
