/*
 * Derives the preview edition's product definition from the shared entry point's default.
 */
using Framework.Products;

namespace UniversalMigrator.Publish.Preview;

internal static class ProductDefinitions
{
    public static ProductDefinition Default { get; }

    static ProductDefinitions()
    {
        var b = global::UniversalMigrator.EntryPoint.ProductDefinitions.Default;
        // The with expression builds a copy, leaving the shared default untouched; a long name X
        // becomes "X Preview Edition".
        Default = b with { LongName = $"{b.LongName} Preview Edition" };
    }
}
