/*
 * Copies the shared default product definition, changing only its long name by appending "
 * TorviLia Edition".
 */
using Framework.Products;

namespace UniversalMigrator.Publish.TorviLia;

internal static class ProductDefinitions
{
    public static ProductDefinition Default { get; } = UniversalMigrator.EntryPoint.ProductDefinitions.Default with { LongName = $"{UniversalMigrator.EntryPoint.ProductDefinitions.Default.LongName} TorviLia Edition" };

}
