using Framework.Products;
using UniversalMigrator.EntryPoint;

namespace UniversalMigrator.Publish.Tallerel
{
    /// <summary>
    /// Product definition static members.
    /// </summary>
    internal static class ProductDefinitions
    {
        /// <summary>
        /// The default product definition.
        /// </summary>
        public static ProductDefinition Default { get; } =
            UniversalMigrator.EntryPoint.ProductDefinitions.Default with
            {
                LongName = EntryPoint.ProductDefinitions.Default.LongName + " Tallerel Edition"
            };
    }
}
