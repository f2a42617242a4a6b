/*
 * Binds private folder attributes and links to JsonBase.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
	public record PrivateFolderJson : JsonBase < PrivateFolderJsonAttributes , PrivateFolderJsonLinks >
	{
	}
}
