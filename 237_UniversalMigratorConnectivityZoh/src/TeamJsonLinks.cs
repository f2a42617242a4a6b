/*
 * Team link record that adds nothing to JsonLinks.
 */
namespace UniversalMigrator.Connectivity.Zoho
{
	public record TeamJsonLinks : JsonLinks
	{
	}
}
