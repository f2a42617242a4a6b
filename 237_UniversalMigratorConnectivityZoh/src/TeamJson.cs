/*
 * Binds TeamJsonAttributes and team links to JsonBase.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
	public record TeamJson : JsonBase < TeamJsonAttributes , TeamJsonLinks >
	{
	}
}
