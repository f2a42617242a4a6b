/*
 * Points a directory log factory at a product's "__Diagnostics" folder, which ApplicationPaths
 * builds from the product's short name and version plus this process's start time.
 */
using Framework.Products;

using Serilog;
using Serilog.Events;

namespace Framework;

public class ProductDirectoryLogFactory : DirectoryLogFactory
{
    public ProductDirectoryLogFactory(ProductDefinition Product) : base(GetRoot(Product))
    {
    }
    public static ProductDirectoryLogFactory Create(ProductDefinition Product)
    {
        return new ProductDirectoryLogFactory(Product);
    }

    public static string GetRoot(ProductDefinition Product)
    {
        return ApplicationPaths.TemporaryFolder(Product.ShortName, "__Diagnostics", Product.Version);
    }
}
