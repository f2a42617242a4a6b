/*
 * Response page whose payload carries an id list under elements.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
	public record ElementsPageResponseJson
		: PageResponseJson
	{
		public ElementsPageDataJson? Data { get; init; }
	}
}
