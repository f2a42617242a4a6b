/*
 * Copies the shared default product definition with a with-expression, changing only LongName by
 * appending the edition suffix.
 */
namespace UniversalMigrator.Publish.Odbc32;

using Framework.Products;

internal static class ProductDefinitions {
	public static ProductDefinition Default { get; } = UniversalMigrator.EntryPoint.ProductDefinitions.Default with {
		LongName = UniversalMigrator.EntryPoint.ProductDefinitions.Default.LongName + " Odbc32 Edition",
	};
}
