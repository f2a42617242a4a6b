/*
 * Enumerates document files across every cabinet in the cabinet summary cache, one query per
 * cabinet.
 */
using System.Data;
using System.Net.Http;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class DocumentFileApiQuery : ApiQuery<DocumentFileJson>
{
	public required CabinetSummaryApiCache Cache { protected get; init; }
	/// <summary>
	/// The limit is applied at two levels: as each cabinet query's thread count and for the merge
	/// across cabinets.
	/// </summary>
	protected override IAsyncEnumerable<DocumentFileJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
		=> Cache.Select(x => ApiClient.DocumentFile.GetQueryAsync(x.Id) with { Threads = AgentConcurrency.WebRequests }).MergeAsync(() => AgentConcurrency.WebRequests);
}
