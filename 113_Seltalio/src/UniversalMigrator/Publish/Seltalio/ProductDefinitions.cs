using Framework.Products;

namespace UniversalMigrator.Publish.Seltalio;

internal static class ProductDefinitions
{
    /// <summary>
    /// Copies the shared definition with a with-expression and changes only LongName, appending "
    /// Seltalio Edition" to the shared long name.
    /// </summary>
    public static ProductDefinition Default { get; } = EntryPoint.ProductDefinitions.Default with
    {
        LongName = $"{EntryPoint.ProductDefinitions.Default.LongName} Seltalio Edition"
    };
}
