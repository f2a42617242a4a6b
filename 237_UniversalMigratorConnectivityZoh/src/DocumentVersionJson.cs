/*
 * Binds version attributes and version links to the generic JsonBase shape.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
	public record DocumentVersionJson : JsonBase < DocumentVersionJsonAttributes , DocumentVersionJsonLinks >
	{
	}
}
