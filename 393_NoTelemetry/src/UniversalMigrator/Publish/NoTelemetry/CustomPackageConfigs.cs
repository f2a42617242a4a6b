/*
 * Supplies this edition's update package metadata, built once from its fixed package id.
 */
using UniversalMigrator.EntryPoint;

namespace UniversalMigrator.Publish.NoTelemetry;

internal static class CustomPackageConfigs
{
	public static UpdateFramework.Data.PackageJson Default { get; } = PackageConfigs.FromId("UniversalMigrator.NoTelemetry");
}
