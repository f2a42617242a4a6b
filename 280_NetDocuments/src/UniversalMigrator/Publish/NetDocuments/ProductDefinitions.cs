/*
 * Builds this edition's product definition from the shared entry-point default using a with
 * expression, which makes a copy that changes only the long name by appending an edition suffix
 * and leaves the shared default unchanged.
 */
using Framework.Products;
using UniversalMigrator.EntryPoint;
using UniversalMigrator.Licensing;

namespace UniversalMigrator.Publish.NetDocuments;

internal static class ProductDefinitions
{
    public static ProductDefinition Default { get; }

    static ProductDefinitions()
    {
        ProductDefinition product = EntryPoint.ProductDefinitions.Default;
        Default = product with
        {
            LongName = product.LongName + " NetDocuments Edition"
        };
    }
}
