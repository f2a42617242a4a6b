/*
 * Exposes this edition's package configuration, looked up once by its package id.
 */
using UpdateFramework.Data;

namespace UniversalMigrator.Publish.Dordelio;

internal static class PackageConfigs
{
    public static PackageJson Default { get; } = EntryPoint.PackageConfigs.FromId("UniversalMigrator.Dordelio");
}
