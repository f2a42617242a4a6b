/*
 * Supplies this edition's product definition, derived from the shared default definition.
 */
using Framework.Products;

namespace UniversalMigrator.Publish.Dordelio;

internal static class ProductDefinitions
{
    /// <summary>
    /// The with expression copies the shared default and changes only LongName, so the shared value
    /// is left as it was.
    /// </summary>
    public static ProductDefinition Default { get; } = UniversalMigrator.EntryPoint.ProductDefinitions.Default with
    {
        LongName = UniversalMigrator.EntryPoint.ProductDefinitions.Default.LongName + " Dordelio Edition",
    };
}
