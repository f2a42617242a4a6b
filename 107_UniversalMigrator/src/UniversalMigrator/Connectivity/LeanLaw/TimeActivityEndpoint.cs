/*
 * Reads time activities in pages. GetQueries yields one ConcurrentPageWalker, and its callback
 * passes each page request to GetPageAsync, which reads the items through ResponseJson1 from its
 * Entries property.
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
	public class TimeActivityEndpoint : Endpoint<TimeActivityJson>, IPageQueryAsync<TimeActivityJson>
	{

		public IEnumerable<ConcurrentPageWalker<TimeActivityJson>> GetQueries()
		{
			yield return GetQuery();
		}

		public ConcurrentPageWalker<TimeActivityJson> GetQuery()
			=> new()
			{
				GetPageAsync = async (x) => new(){ Values = await GetPageAsync(x.Page, x.PageSize, x.Token).DefaultAwait() }
			};

		/// <summary>
		/// The New and Last parameters carry Queries.Null. The Page parameter carries an item
		/// offset rather than a page number: page 3 with page size 50 sends 150.
		/// </summary>
		public Task<ImmutableArray<TimeActivityJson>> GetPageAsync(Int64 Page, Int64 PageSize, CancellationToken Token)
		{
			(String, String)[] Params = [
				(Queries.New, Queries.Null),
				(Queries.Last, Queries.Null),
				(Queries.PageSize, $"{PageSize}"),
				(Queries.Page, $"{PageSize * Page}")
			];
			return GetListAsync<ResponseJson1, TimeActivityJson>(Quotes.TimeActivities, Params, Token);
		}

	}

}
