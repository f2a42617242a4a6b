/*
 * Looks up matters in two ways. A single matter is fetched as a content package and deserialized
 * into a Sync. Matters are also listed by a concurrent search walker that sends batches of search
 * terms and keys results by MatterId. The overload without a term set uses the alphanumeric terms.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Connectivity.LeapDesktop
{
	public static class IMatterEndpointExtensions
	{
		public static async Task<Sync> GetAsync(this IMatterEndpoint This, string MatterId)
		{
			var Package = await This.GetContentPackageAsync(MatterId).DefaultAwait();

			return Package.DeserializeMatterPackage();
		}

		public static ConcurrentSearchWalker<MatterSearchResultJson, string> GetSearchQuery(this IMatterEndpoint This) => This.GetSearchQuery(ConcurrentSearchEnumerables.AlphaNumeric);

		public static ConcurrentSearchWalker<MatterSearchResultJson, string> GetSearchQuery(this IMatterEndpoint This, ConcurrentSearchEnumerable<string> Enumerator)
		{
			var Walker = new ConcurrentSearchWalker<string, MatterSearchResultJson, string>()
			{
				GetId = x => x.MatterId,
				PageSize = 1000,
				Terms = Enumerator,
			};

			Walker.GetPageAsync = async Request =>
			{
				// Joins the page's terms into one query string; for example, the terms a, b and c
				// become a|b|c.
				var Query = Request.Page.Join("|");

				var Page = await This.SearchAsync(Query, Request.Token).DefaultAwait();

				return new GetSearchResponse<MatterSearchResultJson>()
				{
					Values = Page,
				};
			};

			return Walker;
		}
	}
}
