using UniversalMigrator.EntryPoint;
using Framework.Products;

namespace UniversalMigrator.Publish.Selribex;

internal static class ProductDefinitions
{
    /// <summary>
    /// Copies the shared product definition and changes only LongName, so the shared name gains the
    /// " Selribex Edition" suffix.
    /// </summary>
    public static ProductDefinition Default { get; } = EntryPoint.ProductDefinitions.Default with
    {
        LongName = EntryPoint.ProductDefinitions.Default.LongName + " Selribex Edition",
    };
}
