/*
 * Reads matters in pages and also fetches a single matter by id. GetQueries yields two
 * ConcurrentPageWalker instances, one for archived and one for unarchived matters. Each walker's
 * callback passes its page, page size and token to GetPageAsync, which reads the items through
 * ItemResponseJson.
 */
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using UniversalMigrator.Extensions;

namespace UniversalMigrator.Connectivity.LeanLaw
{
	public class MatterEndpoint : Endpoint<MatterSummaryJson>, IPageQueryAsync<MatterSummaryJson>, IGetAsync<MatterJson>
	{

		public IEnumerable<ConcurrentPageWalker<MatterSummaryJson>> GetQueries()
		{

			// Both walkers are yielded, so a caller that runs every query covers both states.
			yield return GetQuery(true);
			yield return GetQuery(false);

		}

		public ConcurrentPageWalker<MatterSummaryJson> GetQuery(Boolean Archived)
			=> new()
			{
				GetPageAsync = async (x) => new(){ Values = await GetPageAsync(Archived, x.Page, x.PageSize, x.Token) }
			};

		/// <summary>
		/// Archived is sent as True or False, and Page is sent as the page number itself, unlike
		/// the offset TimeActivityEndpoint sends.
		/// </summary>
		public Task<ImmutableArray<MatterSummaryJson>> GetPageAsync(Boolean Archived, Int64 Page, Int64 PageSize, CancellationToken Token)
		{
			(String, String)[] Params = [
				(Queries.Status, $"{Archived}"),
				(Queries.PageSize, $"{PageSize}"),
				(Queries.Page, $"{Page}")
			];
			return GetListAsync<ItemResponseJson<MatterSummaryJson>, MatterSummaryJson>(Quotes.Matters, Params, Token);
		}

		/// <summary>
		/// The id is appended straight onto the Matter path.
		/// </summary>
		public Task<MatterJson> GetAsync(String Id, CancellationToken Token)
			=> GetJsonAsync<MatterJson>(Quotes.Matter + Id, null, Token);

	}

}
