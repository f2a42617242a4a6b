/*
 * Fills the full dialog cache by fetching each entry of the dialog summary cache from its cabinet
 * by dialog id, with the agent's web-request concurrency as the limit; null responses are dropped.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class DialogApiCache : AsyncDictionary<string, DialogJson, DialogJson>.FromQuery<DialogApiQuery>
{
}

public class DialogApiQuery : ApiQuery<DialogJson>
{
	public required DialogSummaryApiCache Cache { protected get; init; }
	protected override IAsyncEnumerable<DialogJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
		=> Cache.ConvertAsync(x => ApiClient.Dialog(x.FileCabinetId.Coalesce()).GetAsync(x.Id), () => AgentConcurrency.WebRequests).WhereIsNotNull();
}
