/*
 * Copies the shared default product definition, appending an edition suffix to its long name and
 * keeping every other property.
 */
using Framework.Products;

namespace UniversalMigrator.Publish.TelteFen;

internal static class ProductDefinitions
{
    public static ProductDefinition Default { get; } = EntryPoint.ProductDefinitions.Default with
    {
        LongName = EntryPoint.ProductDefinitions.Default.LongName + " TelteFen Edition",
    };
}
