/*
 * Gathers dialog summaries for every cabinet in the cabinet summary cache, merging one listing per
 * cabinet under the agent's web-request concurrency limit.
 */
using System.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class DialogSummaryApiCache : AsyncDictionary<string, DialogSummaryJson, DialogSummaryJson>.FromQuery<DialogSummaryApiQuery>
{
}

public class DialogSummaryApiQuery : ApiQuery<DialogSummaryJson>
{
	public required CabinetSummaryApiCache Cache { protected get; init; }
	/// <summary>
	/// Listings from different cabinets run concurrently, so their results may come back
	/// interleaved.
	/// </summary>
	protected override IAsyncEnumerable<DialogSummaryJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
		=> Cache.Select(x => ApiClient.Dialog(x.Id).ToAsyncEnumerable()).MergeAsync(() => AgentConcurrency.WebRequests);
}
