/*
 * Builds a default search request whose pagination is the first page of 200 records.
 */
using System.Net.Http;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Lawcus
{
	public static class SearchRequestJsons
	{
		public static SearchRequestJson Default()
		=>	new SearchRequestJson()
			{
				pagination = SearchPageJsons.Default(),
			};
	}
}
