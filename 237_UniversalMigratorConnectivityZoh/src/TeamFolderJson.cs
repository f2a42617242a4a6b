/*
 * Binds team folder attributes and links to JsonBase.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
	public record TeamFolderJson : JsonBase < TeamFolderJsonAttributes , TeamFolderJsonLinks >
	{
	}
}
