/*
 * Supplies the default first page: skip nothing, take 200.
 */
namespace UniversalMigrator.Connectivity.Lawcus
{
	public static class SearchPageJsons
	{
		public static SearchPageJson Default()
		=>	new SearchPageJson()
		{
			skip = 0,
			take = 200,
		};
	}
}
