/*
 * Exposes the package configuration for this edition, looked up once by id when the class is first
 * used.
 */
using UpdateFramework.Data;

namespace UniversalMigrator.Publish.Odbc32;

internal static class CustomPackageConfigs {
	public static PackageJson Default { get; } = UniversalMigrator.EntryPoint.PackageConfigs.FromId("UniversalMigrator.Odbc32");
}
