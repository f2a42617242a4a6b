/*
 * Declares string-keyed caches for cabinet summaries and full cabinets. CabinetApiQuery fills the
 * full-cabinet cache by fetching each cached summary's cabinet by Id, bounded by the web-request
 * concurrency limit.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.DocuWare;
using UniversalMigrator.Common.DocuWare.Caching;

namespace UniversalMigrator.Extract.DocuWare
{
	public class CabinetSummaryApiCache : AsyncDictionary<string, CabinetSummaryJson, CabinetSummaryJson>.FromQuery<CabinetSummaryApiQuery>
	{
	}

	public class CabinetApiCache : AsyncDictionary<string, CabinetJson, CabinetJson>.FromQuery<CabinetApiQuery>
	{
	}

	public class CabinetApiQuery : ApiQuery<CabinetJson>
	{
		public required CabinetSummaryApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<CabinetJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
		{
			// Null fetch results are dropped, so a summary whose cabinet is not returned has no
			// cache entry.
			return Cache.ConvertAsync(x =>
			{
				return ApiClient.Cabinet.GetAsync(x.Id);
			}, () => AgentConcurrency.WebRequests)
			.WhereIsNotNull()
			;
		}
	}
}
