using Framework.Products;

namespace UniversalMigrator.Publish.QuaveTro;

/// <summary>
/// Copies the shared product definition and changes only the long name.
/// </summary>
internal static class ProductDefinitions
{
    /// <summary>
    /// For example, a shared long name "X" becomes "X QuaveTro Edition".
    /// </summary>
    public static ProductDefinition Default { get; } =
        EntryPoint.ProductDefinitions.Default with
        {
            LongName = $"{EntryPoint.ProductDefinitions.Default.LongName} QuaveTro Edition",
        };
}
