/*
 * Holds one shared empty AttributeOptionResolver instance.
 */
namespace UniversalMigrator.Connectivity.NetDocuments;

public static class AttributeOptionResolvers {

	public static AttributeOptionResolver Empty { get; } =new();
}
