/*
 * Copies the shared NoTelemetry product definition with a record 'with' expression, changing only
 * LongName by appending an edition suffix.
 */
using UniversalMigrator.EntryPoint;

namespace UniversalMigrator.Publish.NoTelemetry;

internal static class ProductDefinitions
{
	public static Framework.Products.ProductDefinition Default { get; } = EntryPoint.ProductDefinitions.NoTelemetry with { LongName = EntryPoint.ProductDefinitions.NoTelemetry.LongName + " Telemetry-Free Edition" };
}
